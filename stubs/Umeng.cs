// Stand-in for the Umeng analytics SDK, an analytics service: each report is logged with its values
// and nothing is sent.
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) =>
            Debug.Log($"Analytics: started with app key {appKey}, channel {channelId}");

        public static void SetCheckDevice(bool value) => Debug.Log("Analytics: check device " + value);

        public static void SetLogEnabled(bool value) => Debug.Log("Analytics: log enabled " + value);
    }

    public static class GA
    {
        public static void StartLevel(string level) => Debug.Log("Analytics: level started " + level);

        public static void FinishLevel(string level) => Debug.Log("Analytics: level finished " + level);

        public static void FailLevel(string level) => Debug.Log("Analytics: level failed " + level);
    }
}
