/*
 * Each test scripts a player session as steps for Game.Run and checks the log it returns as plain
 * text. The assertions read Game.Shows(output)[i] as the scene dump from the i-th "show" step, and
 * use Game.Count for exact occurrence counts. Steps mix raw input (press, release, key, hit,
 * leave, shot, wait with seconds), "call Type.Method" handlers and "set Control value" UI changes
 * with the Play, Fire, Win and Miss shorthands. When one Game runs twice, the second Run sees the
 * prefs the first saved, and the assertions treat it as a later launch.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// One short test a job, through the example's scenes as a player would go.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The first dump comes before Play, so it must be the home screen with no cannon. The second
    /// follows Play. The third follows a retry, a later play, where a tip replaces the tutorial.
    /// </summary>
    [Fact]
    public void HomeScreenThenPlayBringsTheCannonCastleAndTutorialThenTipsOnLaterPlays()
    {
        string[] shows = Game.Shows(new Game().Run("show", Game.Play, "show", Game.Fire, "call UIControl.ButtonRetry", "wait 1", "show"));

        Assert.Contains("willShowHomeScreen True", shows[0]);
        Assert.Contains("Start Menu at (0.00, 0.00, 0.00) [COME=True]", shows[0]);
        // The lower-case label with its trailing space matches only the cannon entry of a dump.
        Assert.DoesNotContain("cannon ", shows[0]);
        Assert.Contains("cannon Cannon 0(Clone) at (0.00, 0.00, -0.33)", shows[1]);
        Assert.Contains("castle Castle Green", shows[1]);
        Assert.Contains("Background Green(Clone) at (0.00, 0.00, 0.00)", shows[1]);
        Assert.Contains("Ground Green(Clone)", shows[1]);
        Assert.Contains("Pause Button at (0.00, 0.00, 0.00) [COME=True]", shows[1]);
        Assert.Contains("Tutorial at", shows[1]);
        Assert.DoesNotContain("Tutorial at", shows[2]);
        // The alternation accepts any of three tip openings, so the check holds whichever tip is
        // shown.
        Assert.Matches("Tip Text at .* \"(Hold to aim|Every fifth|Revive with)", shows[2]);
    }

    /// <summary>
    /// Holding for 0.3 s shows the aiming state: the AIM flag, half-speed time and the tutorial at
    /// its release step. A further Fire in the same turn must not add a shell, so one shell is
    /// listed and "gola count = 1" is logged once.
    /// </summary>
    [Fact]
    public void PressAimsAndReleaseFiresOneShellATurn()
    {
        string output = new Game().Run(Game.Play, "press", "wait 0.3", "show", "release", "wait 0.1", Game.Fire, "show");
        string[] shows = Game.Shows(output);

        Assert.Contains("Cannon 0(Clone) at (0.00, 0.00, -0.33) [AIM=True]", shows[0]);
        Assert.Contains("time scale 0.5", shows[0]);
        Assert.Contains("Tutorial at (0.00, 0.00, 0.00) [RELEASE=True]", shows[0]);
        // The two leading spaces anchor the name at its indent, so Special or Multi shell entries
        // are not counted.
        Assert.Equal(1, Game.Count(shows[1], "  Shell(Clone) at (0.00, 0.30, 0.07)"));
        Assert.Equal(1, Game.Count(output, "gola count = 1"));
    }

    /// <summary>
    /// After the first hit, the tower is fading at 1.5 s. At 4 s the cannon has rolled to z 1.77,
    /// the old and next castles are both listed and the background is at z 10. At 6 s the camera
    /// has settled and only the next castle remains.
    /// </summary>
    [Fact]
    public void HitBlowsTheCastleAwayAndRollsTheCannonOnForTheNextShot()
    {
        // Two fired-and-hit turns plus eight Win steps, joined by newlines into one argument, make
        // the ten shots the count below relies on.
        string output = new Game().Run(Game.Play, Game.Fire, "hit", "wait 1.5", "show", "wait 2.5", "show", "wait 2", "show", Game.Fire,
            "hit", "wait 4", string.Join("\n", Enumerable.Repeat(Game.Win, 8)), "show");
        string[] shows = Game.Shows(output);

        // An alpha of 0.xx, below 1, catches the tower partway through its fade. The newline and
        // indent match only a child line named Tower.
        Assert.Matches(@"\n  Tower at .* colors RGBA\(1.00, 1.00, 1.00, 0\.\d\d\)", shows[0]);
        Assert.Contains("cannon Cannon 0(Clone) at (0.00, 0.00, 1.77)", shows[1]);
        Assert.Equal(2, Game.Count(shows[1], "castle "));
        Assert.Contains("Background Green(Clone) at (0.00, 0.00, 10.00)", shows[1]);
        Assert.Contains("pref CLI = 1", shows[1]);
        Assert.Contains("camera at (0.00, 1.00, 0.10)", shows[2]);
        Assert.Equal(1, Game.Count(shows[2], "castle "));
        // The one remaining castle must sit between z 2.00 and 9.99.
        Assert.Matches(@"castle .* at \(0.00, 0.00, [2-9]\.\d\d\)", shows[2]);
        Assert.DoesNotContain("\n  Tower at", shows[2]);
        // Ten shots, one a turn; the sixth is the stronger shell, which logs no count.
        Assert.Equal(9, Game.Count(output, "gola count = 1"));
        Assert.DoesNotContain("Background Green(Clone) at (0.00, 0.00, 0.00)", shows[3]);
    }

    /// <summary>
    /// The first Run wins once and then misses, so score 1 is a new best: the best banner shows,
    /// the tower takes its tinted colors and the score is shared. The second Run misses at once
    /// with score 0, so only the plain banner shows, the best banner stays at y 1000 and nothing is
    /// shared. Its two retries then bring Snow and then Green.
    /// </summary>
    [Fact]
    public void MissEndsTheRunWithTheLoseWindowAndTheNextTheme()
    {
        var game = new Game();
        string best = game.Run(Game.Play, Game.Win, Game.Miss, "show");
        string[] plain = Game.Shows(game.Run(Game.Play, Game.Miss, "show", "call UIControl.ButtonRetry", "wait 1", "show",
            Game.Miss, "call UIControl.ButtonRetry", "wait 1", "show"));

        Assert.Contains("Best Banner at (0.00, 220.00, 0.00) banner", best);
        Assert.Contains("Level Text at (0.00, 0.00, 0.00) \"1\"", best);
        // The doubled backslash expects a literal backslash-n, which is how the dump writes the
        // line break inside the quoted label.
        Assert.Contains("Best Text at (0.00, 0.00, 0.00) \"Best\\n1\"", best);
        Assert.Contains("Game Over Track at (0.00, 0.00, 0.00) playing", best);
        Assert.Contains("Game Play Track at (0.00, 0.00, 0.00) stopped", best);
        Assert.Matches(@"Tower at .* colors RGBA\(1.00, 1.00, 1.00, 1.00\) RGBA\(\d.\d\d, 0.00, \d.\d\d, 1.00\)", best);
        Assert.Contains("Pause Button at (0.00, 0.00, 0.00) [COME=False]", best);
        // No shells were earned, so no revive is offered. The revive test earns fifty first.
        Assert.DoesNotContain("Revive Button", best);
        Assert.Contains("AndroidAdMobController.StartInterstitialAd", best);
        Assert.Contains("UM_ShareUtility.ShareMedia with image 1920x1080: Castle Hunter is a cool game!\nI just scored 1 points.", best);
        // The newline and indent before "Banner" rule out the "Best Banner" line.
        Assert.Matches(@"\n +Banner at \(0.00, 220.00, 0.00\) banner", plain[0]);
        Assert.Contains("Best Banner at (0.00, 1000.00, 0.00) banner", plain[0]);
        Assert.DoesNotContain("ShareMedia", plain[0]);
        Assert.Contains("Ground Snow(Clone)", plain[1]);
        Assert.Contains("Background Snow(Clone)", plain[1]);
        Assert.Contains("Ground Green(Clone)", plain[2]);
    }

    /// <summary>
    /// 0.1 s after the enemy shot, the barrel is a separate child and a blast effect is present.
    /// Ten seconds later no cannon entry remains.
    /// </summary>
    [Fact]
    public void EnemyBulletBlowsTheCannonApartAndRemovesIt()
    {
        string[] shows = Game.Shows(new Game().Run(Game.Play, "shot", "wait 0.1", "show", "wait 10", "show"));

        Assert.Contains("\n  Barrel at", shows[0]);
        Assert.Contains("Cannon Blast(Clone)", shows[0]);
        Assert.DoesNotContain("cannon ", shows[1]);
    }

    /// <summary>
    /// A retry after one win and a miss saves RTC = 1 and bumps both retry achievements. It resets
    /// CLI to 0, leaves BLI at 1 and puts a fresh cannon at its start.
    /// </summary>
    [Fact]
    public void RetryStartsANewRunAndCountsForTheAchievements()
    {
        string output = new Game().Run(Game.Play, Game.Win, Game.Miss, "call UIControl.ButtonRetry", "wait 1", "show");

        Assert.Contains("pref RTC = 1", output);
        Assert.Contains("pref CLI = 0", output);
        Assert.Contains("pref BLI = 1", output);
        Assert.Contains("GooglePlayManager.IncrementAchievement: achievement_retry_10_times +1", output);
        Assert.Contains("GooglePlayManager.IncrementAchievement: achievement_retry_100 +1", output);
        Assert.Contains("cannon Cannon 0(Clone) at (0.00, 0.00, -0.33)", output);
    }

    /// <summary>
    /// With fifty shells, the miss offers a revive. Reviving spends all fifty (CC goes from 50 to
    /// 0), counts RC once and keeps CLI at 1, where a retry would reset it.
    /// </summary>
    [Fact]
    public void ReviveSpendsFiftyShellsAndKeepsTheLevel()
    {
        string output = new Game().Run(Game.Earn(50), Game.Win, Game.Miss, "show", "call RevivePlayer.Revive", "wait 1", "show");
        string[] shows = Game.Shows(output);

        Assert.Contains("Revive Button at", shows[0]);
        Assert.Contains("pref CC = 0", shows[1]);
        Assert.Contains("pref RC = 1", shows[1]);
        Assert.Contains("pref CLI = 1", shows[1]);
        Assert.Contains("GooglePlayManager.UnlockAchievement: achievement_revive_1", output);
        Assert.Contains("cannon Cannon 0(Clone) at (0.00, 0.00, -0.33)", shows[1]);
    }

    /// <summary>
    /// Pausing sets time scale 0, pauses audio and clears canPlay while the pause menu comes in and
    /// the pause button goes. Resuming restores each of these.
    /// </summary>
    [Fact]
    public void PauseStopsTimeAndAudioUntilResumed()
    {
        string[] shows = Game.Shows(new Game().Run(Game.Play, Game.Win, "call UIControl.ButtonPauseGame", "show", "call UIControl.ButtonResumeFromPause", "show"));

        Assert.Contains("time scale 0, audio paused True", shows[0]);
        Assert.Contains("Pause Menu at (0.00, 0.00, 0.00) [COME=True]", shows[0]);
        Assert.Contains("Pause Button at (0.00, 0.00, 0.00) [COME=False]", shows[0]);
        Assert.Contains("canPlay False", shows[0]);
        Assert.Contains("time scale 1, audio paused False", shows[1]);
        Assert.Contains("Pause Menu at (0.00, 0.00, 0.00) [COME=False]", shows[1]);
        Assert.Contains("canPlay True", shows[1]);
    }

    [Fact]
    public void HomeButtonReloadsOnTheHomeScreen()
    {
        string output = new Game().Run(Game.Play, "call UIControl.ButtonHome", "wait 0.1", "show");

        Assert.Contains("willShowHomeScreen True", output);
        Assert.Contains("Start Menu at (0.00, 0.00, 0.00) [COME=True]", output);
        Assert.DoesNotContain("cannon ", Game.Shows(output)[0]);
    }

    /// <summary>
    /// While the pointer is over the pause button, Fire makes no shell. Across both attempts "gola
    /// count = 1" appears exactly once.
    /// </summary>
    [Fact]
    public void PointerOverThePauseButtonBlocksAiming()
    {
        string output = new Game().Run(Game.Play, "call UIControl.PointerOnPauseButton", Game.Fire, "show", "call UIControl.PointerOutPauseButton", Game.Fire);

        Assert.DoesNotContain("Shell(Clone)", Game.Shows(output)[0]);
        Assert.Equal(1, Game.Count(output, "gola count = 1"));
    }

    /// <summary>
    /// ButtonInfo takes the panel name and is called twice, to open and then to close. The other
    /// panels close through their own back handlers. The dump lists the flags alphabetically.
    /// </summary>
    [Fact]
    public void HomeMenusOpenAndCloseTheirPanels()
    {
        string[] shows = Game.Shows(new Game().Run("wait 0.1",
            "call UIControl.ButtonInfo Info Window", "call UIControl.ButtonSettings", "call UIControl.ButtonLanguage", "call UIControl.ButtonGiftBox", "show",
            "call UIControl.ButtonInfo Info Window", "call UIControl.ButtonBackFromSettings", "call UIControl.ButtonBackFromLanguage", "call UIControl.ButtonBackFromGift", "show"));

        Assert.Contains("Start Menu at (0.00, 0.00, 0.00) [COME=True, GIFT_COME=True, INFO_COME=True, LANGUAGE_COME=True, SETTINGS_COME=True]", shows[0]);
        Assert.Contains("Start Menu at (0.00, 0.00, 0.00) [COME=True, GIFT_COME=False, INFO_COME=False, LANGUAGE_COME=False, SETTINGS_COME=False]", shows[1]);
    }

    /// <summary>
    /// Escape at home opens the quit dialog and stops time, and resume undoes both. After
    /// ButtonQuit only two dumps exist, so the last show step never printed.
    /// </summary>
    [Fact]
    public void QuitDialogOnEscapeAtHomeResumesOrQuits()
    {
        string output = new Game().Run("wait 0.1", "key escape", "show", "call QuitOnEscape.ButtonResume", "show", "call QuitOnEscape.ButtonQuit", "show");
        string[] shows = Game.Shows(output);

        Assert.Contains("time scale 0", shows[0]);
        Assert.Contains("Quit Dialog at (0.00, 0.00, 0.00) [COME=True]", shows[0]);
        Assert.Contains("time scale 1", shows[1]);
        Assert.Contains("Quit Dialog at (0.00, 0.00, 0.00) [COME=False]", shows[1]);
        Assert.Contains("Application.Quit", output);
        Assert.Equal(2, shows.Length);
    }

    /// <summary>
    /// Turning a toggle on silences its channel: music on leaves the track at volume 0 and saves TR
    /// = 1. The dropdown applies quality 2 for now. The next launch applies the saved
    /// SELECTED_QUALITY of 1 from the Medium toggle.
    /// </summary>
    [Fact]
    public void SettingsAreSavedAppliedAndRestored()
    {
        var game = new Game();
        string set = game.Run("wait 0.1", "set Music Toggle true", "set Effects Toggle true", "set Quality Medium true",
            "set Quality Dropdown 2", "show");
        string restored = game.Run("wait 0.1", "show");

        Assert.Contains("quality 2", set);
        Assert.Contains("Game Play Track at (0.00, 0.00, 0.00) playing, volume 0", set);
        Assert.Contains("pref TR = 1", set);
        Assert.Contains("pref FX = 1", set);
        Assert.Contains("pref SELECTED_QUALITY = 1", set);
        Assert.Contains("quality 1", restored);
        Assert.Contains("Music Toggle at (0.00, 0.00, 0.00) on", restored);
        Assert.Contains("Effects Toggle at (0.00, 0.00, 0.00) on", restored);
        Assert.Contains("Quality Medium at (0.00, 0.00, 0.00) on", restored);
        Assert.Contains("Game Play Track at (0.00, 0.00, 0.00) playing, volume 0", restored);
    }

    /// <summary>
    /// Switching language on the lose window relabels the best text at once and saves LN = 3. The
    /// later tips and the selection price label follow it.
    /// </summary>
    [Fact]
    public void LanguageChangeRelocalizesBannerPriceAndTips()
    {
        var game = new Game();
        string output = game.Run(Game.Play, Game.Win, Game.Miss, "set Language de true", "wait 0.1", "show",
            "call UIControl.ButtonRetry", "wait 1", "show", "call UIControl.ButtonCannonSelector", "wait 0.5", "show");
        string[] shows = Game.Shows(output);

        Assert.Contains("Best Text at (0.00, 0.00, 0.00) \"Bestwert\\n1\"", shows[0]);
        Assert.Contains("pref LN = 3", shows[0]);
        Assert.Matches("Tip Text at .* \"(Halten zum|Jede fünfte|Mit 50)", shows[1]);
        Assert.Contains("Cannon Price at (0.00, 0.00, 0.00) \"Abzeichen : 0\"", shows[2]);
    }

    /// <summary>
    /// Each share or rate call logs its platform call and saves a pref (FSRD, TSRD, RTD) that locks
    /// its gift button. The second Run shows all three still locked.
    /// </summary>
    [Fact]
    public void SharesAndRateLockTheirGiftButtonsAcrossLaunches()
    {
        var game = new Game();
        string output = game.Run("wait 0.1", "call UIControl.ButtonShareFB", "call UIControl.ButtonShareTwitter", "call UIControl.ButtonShareInstagram",
            "call UIControl.RateThisGame", "call UIControl.ButtonShareScoreOnMedia", "wait 0.1", "show");
        string next = game.Run("wait 0.1", "show");

        Assert.Contains("AndroidSocialGate.StartShareIntent to facebook.katana: Castle Hunter is a cool game! | I just scored 0 points.", output);
        Assert.Contains("AndroidSocialGate.StartShareIntent to twi:", output);
        Assert.Contains("AndroidSocialGate.StartShareIntent to insta with image 1920x1080:", output);
        Assert.Contains("UM_ShareUtility.ShareMedia with image 1920x1080:", output);
        Assert.Contains("Application.OpenURL: market://details?id=com.dallevan.castlehunter", output);
        Assert.Contains("pref FSRD = 1", output);
        Assert.Contains("pref TSRD = 1", output);
        Assert.Contains("pref RTD = 1", output);
        foreach (string gift in new[] { "Rate", "Facebook", "Twitter" })
        {
            Assert.Contains(gift + " Button at (0.00, 0.00, 0.00) locked", output);
            Assert.Contains(gift + " Button at (0.00, 0.00, 0.00) locked", next);
        }
    }

    /// <summary>
    /// The mail joins subject and message with " | ". After the achievements call, the email window
    /// has closed.
    /// </summary>
    [Fact]
    public void FeedbackMailIsSentAndAchievementsShown()
    {
        string output = new Game().Run(Game.Play, Game.Miss, "call UIControl.ButtonEmailWindow", "show",
            "set Message Great game", "call UIControl.ButtonSendMail", "call UIControl.ButtonGameCenter", "show");
        string[] shows = Game.Shows(output);

        Assert.Contains("Lose Window at (0.00, 0.00, 0.00) [EMAIL_COME=True]", shows[0]);
        Assert.Contains("UM_ShareUtility.SendMail to feedback@dallevan.com: Castle Hunter | Great game", output);
        Assert.Contains("GooglePlayManager.ShowAchievementsUI", output);
        Assert.Contains("Lose Window at (0.00, 0.00, 0.00) [EMAIL_COME=False]", shows[1]);
    }

    /// <summary>
    /// Thirty shells buy items 1 and 2, priced 10 and 20, leaving 0 and showing Select instead of
    /// Purchase. Playing item 2 (SC = 2) fires a Special Shell and two plain shells. Going back to
    /// item 1 fires a Multi Shell and two plain shells.
    /// </summary>
    [Fact]
    public void CannonSelectionBuysWithShellsAndPlaysTheMultiShotCannons()
    {
        string output = new Game().Run(Game.Earn(30), "call UIControl.ButtonCannonSelector", "wait 0.5", "show",
            "call CannonSelector.SelectNextCannon", "call CannonSelector.PurchaseCannon", "call CannonSelector.SelectNextCannon", "call CannonSelector.PurchaseCannon",
            "wait 0.1", "show", "call CannonSelector.SelectAndPlay", "wait 1", Game.Fire, "wait 0.1", "show",
            "call UIControl.ButtonCannonSelector", "wait 0.5", "call CannonSelector.SelectPreviousCannon", "call CannonSelector.SelectAndPlay", "wait 1", Game.Fire, "wait 0.1", "show");
        string[] shows = Game.Shows(output);

        Assert.Contains("UM_NotificationController.ShowNotificationPoup: Rewarded: You were rewarded with 10 Shells!!!", output);
        // The "scene " prefix lets the check match a dump that begins directly with the scene
        // name.
        Assert.Contains("scene Cannon Selection", "scene " + shows[0]);
        Assert.Contains("Badges at (0.00, 0.00, 0.00) \"30\"", shows[0]);
        Assert.Contains("Preview Old Faithful(Clone)", shows[0]);
        // A Tick child right under an item line marks that item as owned.
        Assert.Matches(@"Cannon Item 0 at .*\n +Tick at", shows[0]);
        Assert.Matches(@"Cannon Item 1 at .*\n +Tick at", shows[1]);
        Assert.Matches(@"Cannon Item 2 at .*\n +Tick at", shows[1]);
        Assert.Contains("Badges at (0.00, 0.00, 0.00) \"0\"", shows[1]);
        Assert.Contains("Cannon Name at (0.00, 0.00, 0.00) \"Triple Thunder\"", shows[1]);
        Assert.Contains("Select Button at", shows[1]);
        Assert.DoesNotContain("Purchase Button at", shows[1]);
        Assert.Contains("pref SC = 2", shows[2]);
        Assert.Contains("Special Shell(Clone)", shows[2]);
        Assert.Equal(2, Game.Count(shows[2], "  Shell(Clone) at"));
        Assert.Contains("Multi Shell(Clone)", shows[3]);
        Assert.Equal(2, Game.Count(shows[3], "  Shell(Clone) at"));
    }

    /// <summary>
    /// The store registers ten cannon products, then connects and retrieves details as consecutive
    /// log lines. A restore with nothing paid consumes nothing, and item 1 keeps its price.
    /// </summary>
    [Fact]
    public void StoreConnectsAtStartAndOwnsNothingWhileUnpaid()
    {
        string output = new Game().Run("call UIControl.ButtonCannonSelector", "wait 0.5", "call CannonSelector.SelectNextCannon", "call CannonSelector.RestorePurchases", "show");

        Assert.Equal(10, Game.Count(output, "AndroidInAppPurchaseManager.AddProduct: com.dallevan.castlehunter.cannon"));
        Assert.Contains("AndroidInAppPurchaseManager.Connect\nAndroidInAppPurchaseManager.RetrieveProducDetails", output);
        Assert.DoesNotContain("Consume purchase", output);
        Assert.Matches(@"Cannon Item 1 at .*\n +Price at", output);
    }

    /// <summary>
    /// Dumps come at 1.5 s, 6 s and then every 0.25 s up to 10 s. By 6 s the windmill is enabled,
    /// the desktop and store parts are hidden and the mobile controller shows.
    /// </summary>
    [Fact]
    public void EffectsRunAndPlatformPartsHideOrShow()
    {
        // One argument can carry several newline-separated steps; sixteen wait-and-show pairs
        // cover four seconds.
        string twinkle = string.Join("\n", Enumerable.Repeat("wait 0.25\nshow", 16));
        string[] shows = Game.Shows(new Game().Run("call CloudGenerator.StartGeneratingCloud 0", "wait 1.5", "show", "wait 4.5", "show", twinkle));

        Assert.Matches(@"Star \d at \(0.00, 0.00, 0.00\) scale \(0.[789]", shows[0]);
        Assert.Contains("Windmill at (0.00, 0.00, 0.00) [] disabled", shows[0]);
        // The trailing newline ensures nothing such as "disabled" follows the empty flag list.
        Assert.Contains("Flag at (0.00, 0.00, 0.00) []\n", shows[0]);
        Assert.Contains("Cloud(Clone)", shows[0]);
        Assert.Contains("FPS at (0.00, 0.00, 0.00) \"50.00 FPS\"", shows[0]);
        Assert.Matches("Device Id at .* \"[0-9a-f]{16}\"", shows[0]);
        Assert.Contains("Windmill at (0.00, 0.00, 0.00) []\n", shows[1]);
        // From 6 to 10 s each star shrinks below 0.8 and grows back above 0.9.
        for (int star = 1; star <= 3; star++)
        {
            Assert.Contains(shows.Skip(1), show => Regex.IsMatch(show, $@"Star {star} at .* scale \(0\.[0-7]"));
            Assert.Contains(shows.Skip(1), show => Regex.IsMatch(show, $@"Star {star} at .* scale \((0\.9[1-9]|1\.)"));
        }
        foreach (string hidden in new[] { "Store Badge", "Tizen Store", "Desktop Hint", "Desktop Controller" })
            Assert.DoesNotContain(hidden, shows[1]);
        Assert.Contains("Mobile Controller", shows[1]);
    }

    /// <summary>
    /// Valid accented and CJK text passes through unchanged, while an unpaired high surrogate
    /// becomes U+FFFD.
    /// </summary>
    [Fact]
    public void UtfTextKeepsValidTextAndReplacesUnpairedSurrogates()
    {
        Assert.Equal("Récord 最佳", UtfText.ToUtf("Récord 最佳"));
        Assert.Equal("a\uFFFDb", UtfText.ToUtf("a\uD800b"));
    }
}
