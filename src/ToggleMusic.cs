/*
 * Change handlers for the music and sound toggles. Each stores its value in the profile and saves
 * it, and the music handler also starts or stops the music track at once.
 */
using UnityEngine;

public class ToggleMusic : MonoBehaviour 
{
	public void OnMusicChanged(bool value)
	{	
		Debug.Log("OnMusicChanged " + value);
		Profile.Instance.MusicOn = value;
		Profile.Instance.Save();

		if (value)
		{
			SoundManager.Instance.PlayMusic(SoundType.Music, true);
		}
		else
		{
			SoundManager.Instance.StopMusic();
		}
	}
	
	public void OnSoundChanged(bool value)
	{	
		Debug.Log("OnSoundChanged " + value);
		Profile.Instance.SoundOn = value;
		Profile.Instance.Save();
	}
}
