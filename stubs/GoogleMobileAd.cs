// Stand-in for the AdMob plug-in, an ad service: nothing is fetched; what is asked for arrives on the
// engine's next frame, as over the network, and what would be shown is logged.
using System;
using UnityEngine;

public enum GADBannerSize { LargeBanner }

public static class GoogleMobileAd
{
    public static event Action OnInterstitialLoaded, OnInterstitialClosed, OnInterstitialOpened;

    public static bool IsInterstitialReady { get; private set; }

    public static void Init() => Debug.Log("AdMob: initialised");

    public static void AddTestDevice(string deviceId) => Debug.Log("AdMob: test device " + deviceId);

    public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        Debug.Log($"AdMob: banner created ({anchor}, {size})");
        return new GoogleMobileAdBanner();
    }

    public static void LoadInterstitialAd()
    {
        Debug.Log("AdMob: interstitial requested");
        Engine.NextFrame(() =>
        {
            IsInterstitialReady = true;
            OnInterstitialLoaded?.Invoke();
        });
    }

    public static void ShowInterstitialAd()
    {
        Debug.Log("AdMob: interstitial shown");
        IsInterstitialReady = false;
        Engine.NextFrame(() =>
        {
            OnInterstitialOpened?.Invoke();
            OnInterstitialClosed?.Invoke();
        });
    }
}

public class GoogleMobileAdBanner
{
    internal GoogleMobileAdBanner() => Engine.NextFrame(() => OnLoadedAction?.Invoke(this));

    public event Action<GoogleMobileAdBanner> OnLoadedAction;

    public void Show() => Debug.Log("AdMob: banner shown");

    public void Hide() => Debug.Log("AdMob: banner hidden");
}
