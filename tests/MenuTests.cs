using System.IO;
using System.Reflection;
using IAPGame;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Unlocks, settings, ads, purchases, links, sharing, promotion and data.
public class MenuTests : GameTest
{
    [Fact]
    public void AWatchedVideoUnlocksTheSkinForGood()
    {
        // After BtnNext, State reports skin 1 with its watch-video and locked buttons, the
        // starting point for the unlock.
        Run("click MainMenu BtnOnePlayer", "click ChoosePlayer BtnNext");
        Assert.Contains("skin 1: BtnWatchVideo BtnLocked\n", State());

        Run("click ChoosePlayer BtnWatchVideoAds");
        Assert.Contains("skin 1: BtnPlay\n", State());
        // The unlock is checked again after a fresh load on the same data, so it must have been
        // saved, not only shown.
        Restart();
        Assert.True(Profile.Instance.IsUnlockSkin(1));
    }

    [Fact]
    public void ASkippedOrFailedVideoUnlocksNothing()
    {
        Run("click MainMenu BtnOnePlayer", "click ChoosePlayer BtnNext");
        MethodInfo callback = typeof(UnityAdsManager).GetMethod("ShowRewardVideoCallback", BindingFlags.Instance | BindingFlags.NonPublic);
        callback.Invoke(UnityAdsManager.Instance, new object[] { ShowResult.Skipped });
        callback.Invoke(UnityAdsManager.Instance, new object[] { ShowResult.Failed });

        Assert.Contains("skin 1: BtnWatchVideo BtnLocked\n", State());
        Assert.False(Profile.Instance.IsUnlockSkin(1));
    }

    [Fact]
    public void SettingsShowSavedChoicesStopMusicAndMuteAcrossRuns()
    {
        Run("click MainMenu BtnSetting");
        Assert.True(Gui.setting.ToggleMusic.isOn && Gui.setting.ToggleSound.isOn);
        Run("click ToggleMusic OnMusicChanged false", "click ToggleMusic OnSoundChanged false");
        Assert.Contains("music: stopped", State());
        // With sound switched off, closing Settings and waiting 0.3 s must print no audio line.
        Assert.DoesNotContain("[Audio]", Run("click Setting Close", "wait 0.3"));
        Assert.Contains("panels: MainMenu\n", State());

        // After the reload, stopped music and both toggles off show the two choices were saved.
        Restart();
        Assert.Contains("music: stopped", State());
        Run("click MainMenu BtnSetting");
        Assert.False(Gui.setting.ToggleMusic.isOn || Gui.setting.ToggleSound.isOn);
        Run("click ToggleMusic OnMusicChanged true");
        Assert.Contains("music: playing", State());
    }

    [Fact]
    public void RemoveAdsFailsUnpaidAndACompletedPurchaseRemovesAds()
    {
        // The click alone completes no purchase, so the failure notice is printed; raising
        // onPurchaseCompleted by hand then acts as a finished store purchase.
        Assert.Contains("[MobileNativeMessage] Notice ! Purchase failed!", Run("click MainMenu BtnNoAds"));
        Assert.False(Profile.Instance.RemoveAds);

        IAPController.onPurchaseCompleted(new IAPPack());
        Assert.True(Profile.Instance.RemoveAds);
        Assert.Contains("[GoogleMobileAds] banner hidden", Output);
        Assert.DoesNotContain("interstitial", Run("click MainMenu BtnSetting"));
        // A reload that prints no banner line shows the ad removal was kept.
        Assert.DoesNotContain("banner", Restart());
    }

    [Fact]
    public void RestoreFailsUnpaidAndATrueRestoreRemovesAds()
    {
        Assert.Contains("[MobileNativeMessage] Notice ! Restore purchases failed!", Run("click MainMenu BtnRestore"));
        Assert.False(Profile.Instance.RemoveAds);

        IAPController.onRestoreCompleted(true);
        Assert.True(Profile.Instance.RemoveAds);
    }

    [Fact]
    public void InterstitialsShowOnSettingsAndEveryThirdPauseOrGoalFreezingTheGoal()
    {
        Assert.Contains("[GoogleMobileAds] interstitial shown", Run("click MainMenu BtnSetting"));
        Run("click Setting Close", "wait 2.1", "click MainMenu BtnTwoPlayer");
        // Two pauses stay below the third request, so no interstitial may appear yet; the goal
        // below is the third.
        Assert.DoesNotContain("interstitial", Run("click GameHud BtnPause", "click Pause BtnResume", "wait 0.3", "click GameHud BtnPause", "click Pause BtnResume", "wait 0.3"));

        // The ball is moved to (0, 1) and the left goal's trigger is raised with it, giving the
        // score 0-1.
        Assert.Contains("interstitial shown", Run("move Ball(Clone) 0 1", "hit GoalLeft OnTriggerEnter2D Ball(Clone)", "wait 1.9"));
        // Wait steps frames by real seconds, so it still moves on while timeScale is 0: 1.9 s
        // after the goal play is frozen, 0.2 s later timeScale is 0.2, and 2.6 s after that play
        // resumes at 1.
        Assert.Contains("state Goal mode TwoPlayer score 0-1 timeScale 0\n", State());
        Run("wait 0.2");
        Assert.Contains("state Goal mode TwoPlayer score 0-1 timeScale 0.2\n", State());
        Run("wait 2.6");
        Assert.Contains("state GamePlay mode TwoPlayer score 0-1 timeScale 1\n", State());
    }

    [Fact]
    public void RateAndLinksOpenTheirPagesAndSendEvents()
    {
        string output = Run("click MainMenu BtnRate", "click MainMenu BtnMoreGames", "click MainMenu OpenFacebookLink", "click MainMenu OpenTwitterLink");

        // Each link click is followed directly by its ClickButton analytics line with the button's
        // name.
        Assert.Contains("[Application] OpenURL market://details?id=com.example.basketballgame\n[Analytics] ClickButton button=BtnRate", output);
        Assert.Contains("OpenURL market://search?q=pub:Example Studio\n[Analytics] ClickButton button=BtnMoreGames", output);
        Assert.Contains("OpenURL https://www.facebook.com/sampleplaystudio\n[Analytics] ClickButton button=OpenFacebookLink", output);
        Assert.Contains("OpenURL https://twitter.com/sampleplaystudio\n[Analytics] ClickButton button=OpenTwitterLink", output);
        Assert.Equal(-10, PlayerPrefs.GetInt("NUMOFLEVELPLAYED"));
    }

    [Fact]
    public void ShareSendsAScreenshotOrTheLink()
    {
        string output = Run("click SocialNetwork ShareImage", "wait 0.6");
        string image = Path.Combine(data, "image.png");

        // The screenshot is looked for in this test's own data folder, and its path ends the
        // shared message.
        Assert.True(File.Exists(image));
        Assert.Contains("[SocialConnector] share Basketball https://play.google.com/store/apps/details?id=com.example.basketballgame " + image, output);
        Assert.Contains("[SocialConnector] share DOWNLOAD FUN BASKETBALL GAME: Basketball #funnybasketball https://play.google.com/store/apps/details?id=com.example.basketballgame",
            Run("click SocialNetwork ShareLink"));
    }

    void UsePromotionList(string list)
    {
        // The list is given as a file URI, and the restart loads the scene again under the new
        // address.
        System.Environment.SetEnvironmentVariable("PROMOTION_URL", new System.Uri(list).AbsoluteUri);
        Restart();
    }

    void WriteGames(string list)
    {
        string image = new System.Uri(Path.Combine(System.AppContext.BaseDirectory, "game.png")).AbsoluteUri;
        // Doubled braces escape string.Format; each entry has a name, an Android id, an iOS id and
        // both images pointing at game.png beside the test assembly.
        string game = "{{\"name\": \"{0}\", \"android_id\": \"{1}\", \"ios_id\": \"{2}\", \"image_landscape\": \"" + image + "\", \"image_portrait\": \"" + image + "\"}}";
        File.WriteAllText(list, "{\"enable\": true, \"games\": [" + string.Join(",",
            string.Format(game, "This game", GameConfig.PRODUCT_ID_ANDROID, ""), string.Format(game, "Soccer", "com.example.soccer", ""), string.Format(game, "Tennis", "", "1")) + "]}");
    }

    [Fact]
    public void PromotionOffersAnotherAndroidGameEveryThirdRequest()
    {
        Directory.CreateDirectory(data);
        string list = Path.Combine(data, "games.json");
        WriteGames(list);
        UsePromotionList(list);

        GameManager.onLevelCompleted();
        Run("wait 0.1");
        // The entry with this game's own id is dropped; Soccer is the one offered although Tennis
        // stays in the list, Tennis having no Android id.
        Assert.Equal(new[] { "Soccer", "Tennis" }, Promotion.Instance.list.ConvertAll(game => game.name));
        Assert.Contains("LoadRandomGame: Soccer", Output);
        Run("wait 1");
        Assert.Contains("Promotion (alpha 1.00)", State());

        Assert.Contains("[Application] OpenURL market://details?id=com.example.soccer", Run("press PromoYes", "wait 1.1"));
        Assert.DoesNotContain("Promotion", State());

        // After a shown promotion, the next two requests show nothing and the third shows it
        // again, here answered with No.
        GameManager.onLevelCompleted();
        GameManager.onLevelCompleted();
        Run("wait 0.1");
        Assert.DoesNotContain("Promotion", State());
        GameManager.onLevelCompleted();
        Run("wait 1.1", "press PromoNo", "wait 1.1");
        Assert.Contains("[Analytics] Promotion button=NO", Output);
        Assert.DoesNotContain("Promotion", State());
    }

    [Fact]
    public void AFailedPromotionDownloadIsTriedAgainOnTheNextRequest()
    {
        string list = Path.Combine(data, "games.json");
        UsePromotionList(list);

        GameManager.onLevelCompleted();
        // The list file does not exist yet, so the first download fails; once it is written, the
        // next request succeeds without a restart.
        Assert.Contains("-------------Cannot connect to server", Run("wait 0.02"));
        Directory.CreateDirectory(data);
        WriteGames(list);
        GameManager.onLevelCompleted();
        Run("wait 0.1");
        Assert.Contains("Promotion (alpha", State());
    }

    [Fact]
    public void MultiplayerWithoutAUserNameGoesToTheSignUpStep()
    {
        Run("click MainMenu BtnMultiplayer");
        // State lists no panel after the click, as no user name is stored.
        Assert.Contains("panels: \n", State());
    }

    [Fact]
    public void ClearDataForgetsChoicesAndUnlocks()
    {
        // Unlocking a skin and turning music off come before ClearData, so the reload must show
        // both back at their defaults.
        Run("click MainMenu BtnOnePlayer", "click ChoosePlayer BtnNext", "click ChoosePlayer BtnWatchVideoAds", "click ChoosePlayer BtnBack",
            "click MainMenu BtnSetting", "click ToggleMusic OnMusicChanged false", "click GameManager ClearData");
        Restart();

        Assert.Contains("music: playing", State());
        Assert.False(Profile.Instance.IsUnlockSkin(1));
    }

    [Fact]
    public void EachAnalyticsCallSendsItsEventWithItsParameters()
    {
        UnityAnalytics analytics = UnityAnalytics.Instance;
        analytics.OnGameOver(GameMode.OnePlayer);
        analytics.OnClickRateUs("Rate");
        analytics.BuyNoAds();
        analytics.WatchVideoAds(2);
        analytics.RestoreIAP();

        Assert.Contains("[Analytics] GameOver gamemode=OnePlayer\n[Analytics] RateUs button=Rate\n[Analytics] BuyNoAds\n[Analytics] WatchVideoAds skin=skin_2\n[Analytics] RestoreIAP\n", Output);
    }
}
