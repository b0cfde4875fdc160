/*
 * Checks the ad manager's interstitials, readiness and set-up, and the analytics level log, by
 * reading what the shared, already booted game logs. Every test starts from an emptied log with no
 * queued SDK arrivals left over from earlier tests.
 */
using System;
using UnityEngine;
using Xunit;

[Collection("game")]
public class CallTests
{
    public CallTests(Game game)
    {
        Program.Frame(); // what earlier calls asked for arrives
        // A second frame lets anything that the first frame's arrivals asked for arrive as well;
        // for example, a closed AdMob interstitial leads to a new request.
        Program.Frame();
        Game.Take();
    }

    [Fact]
    public void InterstitialsShowBothNetworksThenTheCrossPromotionFourTimesADay()
    {
        // Two calls are expected to show one interstitial from each network and to ask each
        // network for two more.
        ZYADManager.instance.ShowInterstitial();
        ZYADManager.instance.ShowInterstitial();
        string log = Game.Take();
        Assert.Equal(1, Game.Count(log, "AdMob: interstitial shown"));
        Assert.Equal(1, Game.Count(log, "Audience Network: interstitial shown"));
        Assert.Equal(2, Game.Count(log, "AdMob: interstitial requested"));
        Assert.Equal(2, Game.Count(log, "Audience Network: interstitial requested"));
        // The first read after the ads were shown must be true and the very next one false, so
        // reading it clears it.
        Assert.True(ZYADManager.isLeavelAppFromAd());
        Assert.False(ZYADManager.isLeavelAppFromAd());

        // The date is yesterday's in yyyyMMdd form, so the stored total of 4 belongs to another
        // day; of the five calls that follow, exactly four must show the full-screen
        // cross-promotion.
        PlayerPrefs.SetString("LastCpTime", DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
        PlayerPrefs.SetInt("YestodayCpTotals", 4);
        for (int i = 0; i < 5; i++) ZYADManager.instance.ShowInterstitial();
        Assert.Equal(4, Game.Count(Game.Take(), "Cross-promotion: full-screen cross-promotion shown"));
        Assert.False(ZYADManager.isLeavelAppFromAd());
    }

    [Fact]
    public void OfflineInterstitialShowsNothing()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        try
        {
            ZYADManager.instance.ShowInterstitial();
        }
        finally
        {
            // Reset in finally because Application is static and shared, so later tests never run
            // offline even if the call throws.
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
        // Equality, not Contains: offline, that single line is the whole log.
        Assert.Equal("Not Reachable" + Environment.NewLine, Game.Take());
    }

    [Fact]
    public void DelayedInterstitialShowsAfterItsDelayAndAtOnceForNone()
    {
        ZYADManager.instance.DelayShowInterstitial(1);
        // Frames covering about 0.9 s leave the one-second Invoke pending; the next 0.2 s carries
        // the clock past it.
        Program.Run(0.9f);
        Assert.DoesNotContain("interstitial shown", Game.Take());
        Program.Run(0.2f);
        Assert.Contains("interstitial shown", Game.Take());
        // No frame runs before the check, so a zero delay must show the interstitial within the
        // call itself.
        ZYADManager.instance.DelayShowInterstitial(0);
        Assert.Contains("interstitial shown", Game.Take());
    }

    [Fact]
    public void ReadinessFollowsAdMobAndAClosedAdMobInterstitialIsAskedForAgain()
    {
        ZYADManager.instance.ShowInterstitial();
        bool adMobShown = Game.Take().Contains("AdMob: interstitial shown");
        // Whichever network showed first, the manager must be ready only if AdMob's interstitial
        // is still unshown.
        Assert.Equal(!adMobShown, ZYADManager.instance.isInterstitalReady);
        ZYADManager.instance.ShowInterstitial(); // the other network's
        Game.Take();
        // This frame delivers the closed event of the AdMob interstitial that one of the two calls
        // showed.
        Program.Frame();
        Assert.Contains("AdMob: interstitial requested", Game.Take());
    }

    [Fact]
    public void InitedOnceTheBootSetUpTheAds() => Assert.True(ZYADManager.instance.IsInited);

    [Fact]
    public void LevelLogReportsStartFinishAndFailOnly()
    {
        // Four results give only three lines, so one of them must log nothing; the level number 3
        // is logged as level3.
        foreach (int result in new[] { 3, 0, 1, 2 }) UMengManger.sendLevelLog(3, result);
        Assert.Equal(new[] { "Analytics: level started level3", "Analytics: level finished level3", "Analytics: level failed level3" },
            Game.Take().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
