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
        character.SetSkin(Singleton<SkinManager>.Instance.currentSkin);

        btnPlay.SetActive(true);
        btnWatchVideo.SetActive(false);
        btnLocked.SetActive(false);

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
        Singleton<GUIManager>.Instance.ShowMainMenu();
    }

    public void BtnPlay()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        OnInvisible();
        Singleton<GameManager>.Instance.ChangeGameState(GameState.GamePlay, GameMode.OnePlayer);
        Singleton<UnityAnalytics>.Instance.OnStartMatch(GameMode.OnePlayer);
    }

    public void BtnWatchVideoAds()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        UnityAdsManager.Instance.ShowRewardedVideo(VideoLocation.UnlockPlayer);

        Singleton<UnityAnalytics>.Instance.WatchVideoAds(Singleton<SkinManager>.Instance.currentSkin);
    }

    public void BtnPrev()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        if(Singleton<SkinManager>.Instance.currentSkin > 0)
        {
            Singleton<SkinManager>.Instance.currentSkin--;
            SelectSkin(Singleton<SkinManager>.Instance.currentSkin);
        }
    }

    public void BtnNext()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        if (Singleton<SkinManager>.Instance.currentSkin < 5)
        {
            Singleton<SkinManager>.Instance.currentSkin++;
            SelectSkin(Singleton<SkinManager>.Instance.currentSkin);
        }
    }

    public void SelectSkin(int id)
    {
        if (id < 0 || id > 5)
            return;

        character.SetSkin(id);

        if (Singleton<Profile>.Instance.IsUnlockSkin(id))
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

        Singleton<Profile>.Instance.UnlockSkin(Singleton<SkinManager>.Instance.currentSkin);

        btnPlay.SetActive(true);
        btnWatchVideo.SetActive(false);
        btnLocked.SetActive(false);
    }
}
