/*
 * Settings panel that slides in, fills its two toggles from the saved profile, and slides out
 * again on Close.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Setting : MonoBehaviour  
{
	public RectTransform transform;
	public Toggle ToggleMusic;
	public Toggle ToggleSound;

	void Start () {
	
	}
	
	public void OnVisible()
	{
		transform.DOLocalMoveY(0,0.2f);

		// The toggles are read from the profile each time the panel opens, so they show the last
		// saved values.
		bool musicOn = Profile.Instance.MusicOn;
		bool soundOn = Profile.Instance.SoundOn;
		ToggleMusic.isOn = musicOn;
		ToggleSound.isOn = soundOn;
	}

	public void OnInvisible()
	{
		transform.DOLocalMoveY(750,0.2f).OnComplete(() =>
			{
				gameObject.SetActive(false);
			});
	}

	public void Close()
	{
		SoundManager.Instance.PlaySfx(SoundType.Click);
		// Close acts through GUIManager's setting reference rather than this instance, and
		// deactivation waits for the tween.
		GUIManager.Instance.setting.OnInvisible();
	}
}
