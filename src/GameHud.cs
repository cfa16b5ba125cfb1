/*
 * In-match HUD with touch buttons for each team, score labels, and a banner that drops in for
 * goals and out-of-bounds. Each button handler does nothing unless the game is in GamePlay, then
 * forwards to GameManager: press jumps and release throws.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameHud : MonoBehaviour
{
    public enum TextAnimation
    {
        Goal,
        OutOfBound
    }

    public GameObject btnLeft;
    public GameObject btnRight;
    public Text txtLeftScore;
    public Text txtRightScore;

    [Header("Text Animation")]
    public RectTransform textAnim;
    public Transform goal;
    public Transform outOfBound;

    public void SetButtonVisivle(GameMode mode = GameMode.OnePlayer)
    {
        // In one-player mode the left team is AI-driven, so only the right button is shown.
        if(mode == GameMode.OnePlayer)
        {
            btnLeft.SetActive(false);
            btnRight.SetActive(true);
        } else
        {
            btnLeft.SetActive(true);
            btnRight.SetActive(true);
        }
    }

    public void BtnLeftDown()
    {
        if (GameManager.Instance.gamestate != GameState.GamePlay)
            return;

        SoundManager.Instance.PlaySfx(SoundType.Jump);

        GameManager.Instance.LeftTeamJump();
    }

    public void BtnLeftUp()
    {
        if (GameManager.Instance.gamestate != GameState.GamePlay)
            return;

        GameManager.Instance.LeftTeamThrowBall();
    }

    public void BtnRightDown()
    {
        if (GameManager.Instance.gamestate != GameState.GamePlay)
            return;

        SoundManager.Instance.PlaySfx(SoundType.Jump);

        GameManager.Instance.RightTeamJump();
    }

    public void BtnRightUp()
    {
        if (GameManager.Instance.gamestate != GameState.GamePlay)
            return;

        GameManager.Instance.RightTeamThrowBall();
    }

    public void BtnPause()
    {
        if (GameManager.Instance.gamestate != GameState.GamePlay)
            return;

        SoundManager.Instance.PlaySfx(SoundType.Click);

        GameManager.Instance.ChangeGameState(GameState.Pause);
        UnityAnalytics.Instance.OnClickButton("BtnPause");

        // The interstitial is shown through a counter, so not every pause shows one.
        Plugin.AdmobController.instance.showInterstitialWithCount();
    }
    
    public void OnTextVisible(TextAnimation type = TextAnimation.Goal)
    {
        if(type == TextAnimation.Goal)
        {
            goal.gameObject.SetActive(true);
            outOfBound.gameObject.SetActive(false);
        } else
        {
            goal.gameObject.SetActive(false);
            outOfBound.gameObject.SetActive(true);
        }

        // The banner moves to y 0 in 0.1 s, holds for 0.2 s through a tween to the same spot, then
        // leaves to y 600 in 0.1 s. DOTween uses scaled time by default, so at the 0.2 time scale
        // set on a goal the 0.4 s run lasts about 2 s of real time.
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(textAnim.DOLocalMoveY(0, 0.1f));
        mySequence.Append(textAnim.DOLocalMoveY(0, 0.2f));
        mySequence.Append(textAnim.DOLocalMoveY(600, 0.1f));
    }
}
