/*
 * Click handlers for the main menu buttons. Each one plays the click sound first and then starts a
 * game mode, opens a panel, starts a purchase or restore through IAPManager, or opens a store or
 * social page. Most handlers also log the press through UnityAnalytics.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Plugin;

public class MainMenu : MonoBehaviour
{
    public void BtnOnePlayer()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        GUIManager.Instance.ShowChoosePlayer();
    }

    public void BtnTwoPlayer()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        // The state is switched before the start-match event is logged, so the event records a
        // match that has already begun.
        GameManager.Instance.ChangeGameState(GameState.GamePlay, GameMode.TwoPlayer);
        UnityAnalytics.Instance.OnStartMatch(GameMode.TwoPlayer);
    }

    public void BtnMultiplayer()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        string username = Profile.Instance.GetUsername();
        // A sign-up panel opens only when no username is stored; with a stored name the button
        // does nothing more than play the click.
        if(username.Equals(string.Empty))
        {
            GUIManager.Instance.ShowSignUp(true);
        }
    }

    public void BtnShare()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
    }

    public void BtnSetting()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        GUIManager.Instance.ShowSetting(true);

        UnityAnalytics.Instance.OnClickButton("BtnSetting");

        // The interstitial is requested after the settings panel is opened, so the ad appears over
        // it.
        AdmobController.instance.showInterstitial();
    }

    public void BtnNoAds()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        IAPManager.Instance.BuyProductID(GameConfig.PRODUCT_ID_NO_ADS);
    }

    public void BtnRestore()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        IAPManager.Instance.RestorePurchases();
    }

    public void BtnRate()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        Application.OpenURL  ("market://details?id=" + GameConfig.PRODUCT_ID_ANDROID);

        // The value -10 is written under this key and saved at once, so it persists even if the
        // store page takes the app to the background.
        PlayerPrefs.SetInt("NUMOFLEVELPLAYED", -10);
        PlayerPrefs.Save();

        UnityAnalytics.Instance.OnClickButton("BtnRate");
    }

    public void BtnMoreGames()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        // The store search is built from the developer name in GameConfig rather than from a
        // product id.
        Application.OpenURL  ("market://search?q=pub:" + GameConfig.ANDROID_DEVELOPER);

        UnityAnalytics.Instance.OnClickButton("BtnMoreGames");
    }

    public void OpenFacebookLink()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        Application.OpenURL(@"https://www.facebook.com/sampleplaystudio");

        UnityAnalytics.Instance.OnClickButton("OpenFacebookLink");
    }

     public void OpenTwitterLink()
     {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        Application.OpenURL(@"https://twitter.com/sampleplaystudio");

        UnityAnalytics.Instance.OnClickButton("OpenTwitterLink");
     }
}
