/*
 * Holds the music, sound and remove-ads flags in fields, defaulting to on, on and off. Load fills
 * them from PlayerPrefs and Save writes them back as 1 or 0. Skin unlocks bypass the fields and go
 * straight to PlayerPrefs under "SKIN_" plus the id.
 */
using UnityEngine;

/// <summary>
/// The player's choices and unlocked skins, kept in PlayerPrefs. Skin 0 is free.
/// </summary>
public class Profile : Singleton<Profile>
{
    public bool MusicOn = true;
    public bool SoundOn = true;
    public bool RemoveAds = false;

    public void Load()
    {
        MusicOn = PlayerPrefs.GetInt("MUSIC_ON", 1) == 1;
        SoundOn = PlayerPrefs.GetInt("SOUND_ON", 1) == 1;
        RemoveAds = PlayerPrefs.GetInt("REMOVE_ADS", 0) == 1;
    }

    public void Save()
    {
        PlayerPrefs.SetInt("MUSIC_ON", MusicOn ? 1 : 0);
        PlayerPrefs.SetInt("SOUND_ON", SoundOn ? 1 : 0);
        PlayerPrefs.SetInt("REMOVE_ADS", RemoveAds ? 1 : 0);
        PlayerPrefs.Save();
    }

    public string GetUsername()
    {
        return PlayerPrefs.GetString("USERNAME", string.Empty);
    }

    public bool IsUnlockSkin(int id)
    {
        // Skin 0 counts as unlocked without any stored key.
        return id == 0 || PlayerPrefs.GetInt("SKIN_" + id, 0) == 1;
    }

    public void UnlockSkin(int id)
    {
        // Saved at once, unlike the flags, which wait for Save.
        PlayerPrefs.SetInt("SKIN_" + id, 1);
        PlayerPrefs.Save();
    }
}
