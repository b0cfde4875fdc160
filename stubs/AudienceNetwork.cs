// Stand-in for the Audience Network plug-in, an ad service: nothing is fetched; an ad asked for
// arrives on the engine's next frame, as over the network, and what would be shown is logged.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public class InterstitialAd
    {
        readonly string placementId;

        public Action InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick;
        public Action<string> InterstitialAdDidFailWithError;

        public InterstitialAd(string placementId) => this.placementId = placementId;

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            Debug.Log("Audience Network: interstitial requested for " + placementId);
            Engine.NextFrame(() => InterstitialAdDidLoad?.Invoke());
        }

        public void Show()
        {
            Debug.Log("Audience Network: interstitial shown");
            InterstitialAdWillLogImpression?.Invoke();
        }
    }
}
