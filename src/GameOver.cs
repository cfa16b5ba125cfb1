/*
 * Result panel that slides in from above, shows the winning side's banner, and offers main menu or
 * rematch.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameOver : MonoBehaviour
{
    public RectTransform thisTransform;

    public Image leftWin;
    public Image rightWin;


    public void BtnMainMenu()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        FadeOut();
        GameManager.Instance.SetObjectsVisible(false);

        GUIManager.Instance.ShowMainMenu();
    }

    public void BtnRematch()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        FadeOut();
        // Rematch restarts with the same mode and keeps the HUD visible.
        GameManager.Instance.Rematch();
    }
    
    public void FadeIn(Team teamWin)
    {
        if(teamWin == Team.Left)
        {
            leftWin.gameObject.SetActive(true);
            rightWin.gameObject.SetActive(false);
        } else
        {
            leftWin.gameObject.SetActive(false);
            rightWin.gameObject.SetActive(true);
        }

        thisTransform.DOLocalMoveY(0, 0.2f);
        // Restores normal speed so the slide-in and the scene run at full rate.
        Time.timeScale = 1;
    }
    
    public void FadeOut()
    {
        thisTransform.DOLocalMoveY(700, 0.2f);
    }
}
