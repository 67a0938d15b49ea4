/*
 * Checks the rules the scenarios rest on: the stronger-shell cycle, aspect-based cannon placement,
 * timed gift unlocks, wrapping browsing, shell shortfall and refused purchases, first-launch
 * language, saved audio, miss detection, and the pause and escape paths. Most tests script a Game.
 * Two set the screen or prefs directly through EngineHost and EncryptedPlayerPrefs.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths the jobs rest on.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// After four wins, Fire still sends a plain shell with no BC pref. The hit is the fifth win
    /// (BLI = 5), so the next shot is the Shell On Fire, saving BC = 1.
    /// </summary>
    [Fact]
    public void EveryFifthWinFiresTheStrongerShell()
    {
        string fourWins = string.Join("\n", Game.Win, Game.Win, Game.Win, Game.Win);
        string output = new Game().Run(Game.Play, fourWins, Game.Fire, "show", "hit", "wait 4", Game.Fire, "show");
        string[] shows = Game.Shows(output);

        Assert.DoesNotContain("Shell On Fire", shows[0]);
        Assert.DoesNotContain("pref BC", shows[0]);
        Assert.Contains("Shell On Fire(Clone)", shows[1]);
        Assert.Contains("pref BC = 1", shows[1]);
        Assert.Contains("pref BLI = 5", shows[1]);
        Assert.Contains("GooglePlayManager.UnlockAchievement: achievement_shell_on_fire_1", output);
    }

    /// <summary>
    /// Screen size sets the cannon's start z and its stop after one win; for example, 1280x800
    /// starts at -0.26 and stops at 1.70.
    /// </summary>
    [Theory]
    [InlineData("1280", "800", "-0.26", "1.70")]
    [InlineData("1024", "768", "-0.05", "1.71")]
    [InlineData("1280", "1024", "0.00", "1.70")]
    public void CannonStartsAndStepsByTheScreensAspect(string width, string height, string start, string afterHit)
    {
        var game = new Game { Screen = new[] { width, height } };
        string[] shows = Game.Shows(game.Run(Game.Play, "show", Game.Win, "show"));

        Assert.Contains("cannon Cannon 0(Clone) at (0.00, 0.00, " + start + ")", shows[0]);
        Assert.Contains("cannon Cannon 0(Clone) at (0.00, 0.00, " + afterHit + ")", shows[1]);
    }

    /// <summary>
    /// The index follows the ratio: 1920/1080 ≈ 1.78 gives 0, 1280/800 = 1.6 gives 1, 1440/960 =
    /// 1.5 gives 2, 1024/768 ≈ 1.33 gives 3, and 1280/1024 = 1.25 gives 4.
    /// </summary>
    [Theory]
    [InlineData(1920, 1080, 0)]
    [InlineData(1280, 800, 1)]
    [InlineData(1440, 960, 2)]
    [InlineData(1024, 768, 3)]
    [InlineData(1280, 1024, 4)]
    public void AspectIndexFollowsTheRoundedRatio(int width, int height, int index)
    {
        EngineHost.SetScreen(width, height);

        Assert.Equal(index, ScreenAspect.GetScreenAspectIndex());
    }

    /// <summary>
    /// Both share times are pushed back, by 7.1 and 6.9 hours. The next launch unlocks only the
    /// first, so the unlock point lies between the two.
    /// </summary>
    [Fact]
    public void GiftButtonsUnlockSevenHoursAfterTheirShare()
    {
        var game = new Game();
        game.Run("wait 0.1", "call UIControl.ButtonShareFB", "call UIControl.ButtonShareTwitter", "wait 0.1");
        string here = Directory.GetCurrentDirectory();
        // The prefs are written from the game's folder so the next run reads them, and the
        // previous directory is restored afterwards.
        Directory.SetCurrentDirectory(game.Folder);
        EncryptedPlayerPrefs.SetString("FB_TM", DateTime.UtcNow.AddHours(-7.1).ToString(CultureInfo.InvariantCulture));
        EncryptedPlayerPrefs.SetString("TW_TM", DateTime.UtcNow.AddHours(-6.9).ToString(CultureInfo.InvariantCulture));
        Directory.SetCurrentDirectory(here);
        string output = game.Run("wait 0.1", "show");

        Assert.Contains("Facebook Button at (0.00, 0.00, 0.00) unlocked", output);
        Assert.Contains("pref FSRD = 0", output);
        Assert.Contains("Twitter Button at (0.00, 0.00, 0.00) locked", output);
        Assert.Contains("pref TSRD = 1", output);
    }

    /// <summary>
    /// Previous from the first cannon wraps to the last, and next from there wraps back.
    /// </summary>
    [Fact]
    public void CannonBrowsingWrapsBothWays()
    {
        string[] shows = Game.Shows(new Game().Run("call UIControl.ButtonCannonSelector", "wait 0.5",
            "call CannonSelector.SelectPreviousCannon", "wait 0.1", "show", "call CannonSelector.SelectNextCannon", "show"));

        Assert.Contains("Cannon Name at (0.00, 0.00, 0.00) \"Triple Thunder\"", shows[0]);
        Assert.Contains("Preview Triple Thunder(Clone)", shows[0]);
        Assert.DoesNotContain("Preview Old Faithful", shows[0]);
        Assert.Contains("Cannon Name at (0.00, 0.00, 0.00) \"Old Faithful\"", shows[1]);
    }

    /// <summary>
    /// Ten shells cover item 1's price of 10, so no shortfall shows. Item 2 costs 20, so the
    /// shortfall label and Purchase appear. The purchase goes to a paid product, which the unpaid
    /// store refuses, leaving CC at 10.
    /// </summary>
    [Fact]
    public void TooFewShellsShowTheShortfallAndBuyWithMoneyWhichTheUnpaidStoreRefuses()
    {
        string output = new Game().Run(Game.Earn(10), "call UIControl.ButtonCannonSelector", "wait 0.5", "call CannonSelector.SelectNextCannon", "show",
            "call CannonSelector.SelectNextCannon", "show", "call CannonSelector.PurchaseCannon", "wait 0.1", "show");
        string[] shows = Game.Shows(output);

        Assert.Contains("Cannon Price at (0.00, 0.00, 0.00) \"Badges : 10\"", shows[0]);
        Assert.DoesNotContain("Not Enough Badges", shows[0]);
        Assert.Contains("Cannon Price at (0.00, 0.00, 0.00) \"Badges : 20\"", shows[1]);
        Assert.Contains("Purchase Button at", shows[1]);
        Assert.Contains("Not Enough Badges at", shows[1]);
        Assert.Contains("AndroidInAppPurchaseManager.Purchase: com.dallevan.castlehunter.cannon3 (unpaid)", output);
        Assert.Contains("UM_NotificationController.ShowNotificationPoup: Cannon Purchase: Purchase failed!", output);
        Assert.Matches(@"Cannon Item 2 at .*\n +Price at", shows[2]);
        Assert.Contains("pref CC = 10", shows[2]);
    }

    /// <summary>
    /// The first launch picks LN from the system culture: fr_FR gives 2, fr_CA gives 1 and nl_NL
    /// gives 11. The later launch under de_DE keeps the saved index.
    /// </summary>
    [Theory]
    [InlineData("fr_FR.UTF-8", "2", "Meilleur")]
    [InlineData("fr_CA.UTF-8", "1", "Best")]
    [InlineData("nl_NL.UTF-8", "11", "Beste")]
    public void FirstLaunchFollowsTheSystemCultureAndLaterLaunchesTheSavedChoice(string culture, string index, string best)
    {
        var game = new Game { Language = culture };
        string first = game.Run("wait 0.1", "show");
        game.Language = "de_DE.UTF-8";
        string later = game.Run(Game.Play, Game.Win, Game.Miss, "show");

        Assert.Contains("pref LN = " + index, first);
        Assert.Contains("pref LN = " + index, later);
        Assert.Contains("Best Text at (0.00, 0.00, 0.00) \"" + best + "\\n1\"", later);
    }

    /// <summary>
    /// The first Run turns both toggles on. In the next launch Fire logs no "gola count", and music
    /// off restores volume 1 with TR = 0.
    /// </summary>
    [Fact]
    public void SilencedEffectsAndMusicStayOffAcrossLaunches()
    {
        var game = new Game();
        game.Run("wait 0.1", "set Effects Toggle true", "set Music Toggle true");
        string silent = game.Run(Game.Play, Game.Fire, "set Music Toggle false", "show");

        Assert.DoesNotContain("gola count", silent);
        Assert.Contains("Game Play Track at (0.00, 0.00, 0.00) playing, volume 1", silent);
        Assert.Contains("pref TR = 0", silent);
    }

    /// <summary>
    /// A shell leaving view after its hit was already a win, so no lose window or ad follows and
    /// CLI reaches 1.
    /// </summary>
    [Fact]
    public void ShellLeavingTheCameraAfterItsWinIsNoMiss()
    {
        string output = new Game().Run(Game.Play, Game.Fire, "hit", "leave", "wait 3", "show");

        Assert.DoesNotContain("Lose Window", output);
        Assert.DoesNotContain("StartInterstitialAd", output);
        Assert.Contains("pref CLI = 1", output);
    }

    [Fact]
    public void ShellLeavingTheCameraUnhitIsAMiss()
    {
        string output = new Game().Run(Game.Play, Game.Fire, "leave", "wait 5", "show");

        Assert.Contains("Lose Window at", output);
        Assert.Contains("AndroidAdMobController.StartInterstitialAd", output);
    }

    /// <summary>
    /// Time stays at 0 through a one-second wait while the tutorial shows.
    /// </summary>
    [Fact]
    public void PauseDuringTheTutorialStillStopsTimeUntilResumed()
    {
        string[] shows = Game.Shows(new Game().Run(Game.Play, Game.Fire, "call UIControl.ButtonPauseGame", "wait 1", "show", "call UIControl.ButtonResumeFromPause", "show"));

        Assert.Contains("Tutorial at", shows[0]);
        Assert.Contains("time scale 0, audio paused True", shows[0]);
        Assert.Contains("time scale 1, audio paused False", shows[1]);
    }

    /// <summary>
    /// Escape in play reloads home with the quit dialog closed and time running.
    /// </summary>
    [Fact]
    public void EscapeInPlayGoesHome()
    {
        string[] shows = Game.Shows(new Game().Run(Game.Play, "key escape", "wait 0.1", "show"));

        Assert.Contains("willShowHomeScreen True", shows[0]);
        Assert.Contains("Quit Dialog at (0.00, 0.00, 0.00) []", shows[0]);
        Assert.Contains("time scale 1", shows[0]);
        Assert.DoesNotContain("cannon ", shows[0]);
    }

    [Fact]
    public void BackFromCannonSelectionAfterAMissLetsTheCannonFire()
    {
        string output = new Game().Run(Game.Play, Game.Miss, "call UIControl.ButtonCannonSelector", "wait 0.5",
            "call CannonSelector.Back", "wait 1", Game.Fire, "show");

        Assert.Contains("Shell(Clone)", Game.Shows(output)[0]);
    }

    [Fact]
    public void EscapeInCannonSelectionGoesBack()
    {
        string output = new Game().Run("call UIControl.ButtonCannonSelector", "wait 0.5", "key escape", "wait 0.1", "show");

        Assert.Contains("scene Main", output);
        Assert.Contains("Start Menu at (0.00, 0.00, 0.00) [COME=True]", output);
    }
}
