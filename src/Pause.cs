/*
 * Pause-panel buttons. Each one plays a click, slides the panel out, and then hands control to
 * GameManager to resume, rematch or return to the main menu after hiding the game objects.
 */
using UnityEngine;
using DG.Tweening;

public class Pause : MonoBehaviour 
{
	public void BtnResume()
	{
		SoundManager.Instance.PlaySfx(SoundType.Click);
		OnInvisible();
		GameManager.Instance.Resume();
	}

	public void BtnMainMenu()
	{
		GameManager.Instance.SetObjectsVisible(false);
		SoundManager.Instance.PlaySfx(SoundType.Click);
		OnInvisible();
		GUIManager.Instance.ShowMainMenu();
	}

	public void BtnRematch()
	{
		SoundManager.Instance.PlaySfx(SoundType.Click);
		OnInvisible();
		GameManager.Instance.Rematch();
	}

	public RectTransform transform;
	public void OnVisible()
	{
		transform.DOLocalMoveY(0, 0.2f);	
	}

	public void OnInvisible()
	{
		// The panel is deactivated only in the tween's completion callback, so the 0.2 second
		// slide-out stays visible.
		transform.DOLocalMoveY(750, 0.2f).OnComplete(() =>
		{
			gameObject.SetActive(false);
		});
	}
}
