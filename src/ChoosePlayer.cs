/*
 * Character selection screen: it shows a preview player in the current skin and lets the user step
 * through skins 0 to 5. When a skin is not unlocked in Profile, the Play button is swapped for the
 * watch-video and locked buttons. A completed rewarded video unlocks the skin on screen through
 * the callback registered in OnVisible. BtnPlay starts a one-player match in which the right team
 * uses that skin.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChoosePlayer : MonoBehaviour
{
    public Character character;
    public GameObject btnPlay;
    public GameObject btnWatchVideo;
    public GameObject btnLocked;

    public void OnVisible()
    {
        character.gameObject.SetActive(true);
        character.SetSkin(SkinManager.Instance.currentSkin);

        btnPlay.SetActive(true);
        btnWatchVideo.SetActive(false);
        btnLocked.SetActive(false);

        // Assigning with = rather than += replaces any callback registered by another screen, so
        // the ad result comes back here.
        UnityAdsManager.onWatchVideoCompleted = OnWatchVideoCompleted;
    }

    public void OnInvisible()
    {
        character.gameObject.SetActive(false);
    }

    public void BtnBack()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        OnInvisible();
        GUIManager.Instance.ShowMainMenu();
    }

    public void BtnPlay()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        OnInvisible();
        GameManager.Instance.ChangeGameState(GameState.GamePlay, GameMode.OnePlayer);
        UnityAnalytics.Instance.OnStartMatch(GameMode.OnePlayer);
    }

    public void BtnWatchVideoAds()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        UnityAdsManager.Instance.ShowRewardedVideo(VideoLocation.UnlockPlayer);

        UnityAnalytics.Instance.WatchVideoAds(SkinManager.Instance.currentSkin);
    }

    public void BtnPrev()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        // The bounds keep currentSkin within 0 to 5, the six indices SelectSkin accepts; at either
        // end a press only plays the click.
        if(SkinManager.Instance.currentSkin > 0)
        {
            SkinManager.Instance.currentSkin--;
            SelectSkin(SkinManager.Instance.currentSkin);
        }
    }

    public void BtnNext()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        if (SkinManager.Instance.currentSkin < 5)
        {
            SkinManager.Instance.currentSkin++;
            SelectSkin(SkinManager.Instance.currentSkin);
        }
    }

    public void SelectSkin(int id)
    {
        if (id < 0 || id > 5)
            return;

        character.SetSkin(id);

        // A locked skin is still previewed, but it cannot be played until it is unlocked.
        if (Profile.Instance.IsUnlockSkin(id))
        {
            btnPlay.SetActive(true);
            btnWatchVideo.SetActive(false);
            btnLocked.SetActive(false);
        }
        else
        {
            btnPlay.SetActive(false);
            btnWatchVideo.SetActive(true);
            btnLocked.SetActive(true);
        }
    }

    public void OnWatchVideoCompleted(bool result)
    {
        if (!result)
            return;

        // Unlocks whatever skin is current when the ad finishes, then shows Play.
        Profile.Instance.UnlockSkin(SkinManager.Instance.currentSkin);

        btnPlay.SetActive(true);
        btnWatchVideo.SetActive(false);
        btnLocked.SetActive(false);
    }
}
