/*
 * Checks the boot, the start screen's pop window and exit dialog, and the banner across scene
 * changes, mostly against the log the shared game kept while booting. The Android offline case
 * runs the example as its own process because the shared boot has already run on the default
 * platform.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Xunit;

[Collection("game")]
public class StartTests
{
    readonly Game game;

    public StartTests(Game game)
    {
        this.game = game;
        // Clears whatever earlier tests logged, so each test reads only its own lines.
        Game.Take();
    }

    [Fact]
    public void BootStartsAnalyticsAdsAndCrossPromotionThenLoadsMainAfterTwoAndAHalfSeconds()
    {
        Assert.Contains("Analytics: started with app key YOUR_UMENG_IOS_APP_KEY, channel App Store", game.Boot);
        Assert.Contains("AdMob: banner created", game.Boot);
        Assert.Contains("Cross-promotion: initialised", game.Boot);
        // SceneChanged prints each new scene's name on a line of its own.
        Assert.Contains("\nmain\n", game.Boot);
        Assert.Equal(75, game.BootFrames); // 2.5 s of 1/30 s frames
    }

    [Fact]
    public void BootOnAndroidOfflineUsesTheAndroidKeyAndSetsUpNoAds()
    {
        var start = new ProcessStartInfo("dotnet", $"{AppContext.BaseDirectory}/example.dll android offline") { RedirectStandardInput = true, RedirectStandardOutput = true };
        using var example = Process.Start(start);
        // Closing input ends the example's read loop, so it exits after the boot and one second of
        // frames.
        example.StandardInput.Close();
        string output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        Assert.Contains("Analytics: started with app key YOUR_UMENG_ANDROID_APP_KEY, channel Google Play", output);
        Assert.Contains("Not Reachable", output);
        Assert.DoesNotContain("AdMob", output);
        Assert.Contains("\nmain\n", output);
    }

    [Fact]
    public void StartScreenShowsThePopWindowOnceItsDataIsLoadedAndTheExitDialogOnEscape()
    {
        // This log was taken after StartUIZy had run one frame, before Boot started InitGame.
        Assert.DoesNotContain("pop window", game.BeforeCrossPromotion);
        Assert.Equal(1, Game.Count(game.Boot, "Cross-promotion: pop window shown"));
        // Loading main again counts as a scene change because the handle grows, so a new StartUIZy
        // starts; its pop window must not show a second time.
        Program.Enter("main");
        Program.Enter("Escape");
        string log = Game.Take();
        Assert.DoesNotContain("pop window", log);
        Assert.Contains("Cross-promotion: exit dialog shown", log);
    }

    [Fact]
    public void BannerShowsOnceLoadedAndIsHiddenWhileTheMapIsActive()
    {
        Assert.Contains("AdMob: banner shown", game.Boot);
        // Entering map must hide the banner and returning to main must show it again.
        Program.Enter("map");
        Assert.Contains("AdMob: banner hidden", Game.Take());
        Program.Enter("main");
        Assert.Contains("AdMob: banner shown", Game.Take());
    }

    [Fact]
    public void BannerThatLoadsWhileTheMapIsActiveStaysHidden()
    {
        Program.Enter("map");
        // Init while the map is active creates a new banner whose load arrives on the next frame;
        // that frame's log must hide it and never show it.
        ZYADManager.instance.Init();
        Game.Take();
        Program.Frame();
        string log = Game.Take();
        // Returning to main leaves the scene that later tests expect to be active.
        Program.Enter("main");
        Assert.Contains("AdMob: banner hidden", log);
        Assert.DoesNotContain("AdMob: banner shown", log);
    }
}
