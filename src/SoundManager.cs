/*
 * Plays music and sound effects by SoundType through two separate audio sources, and skips
 * playback when the profile has that kind of sound turned off. Awake sets the static Instance, so
 * callers should not use it before this component wakes.
 */
using UnityEngine;

public enum SoundType
{
    Music,
    Click,
    Jump,
    Goal,
    GameOver
}

[System.Serializable]
public struct Sound
{
    public SoundType type;
    public AudioClip clip;
}

public class SoundManager : MonoBehaviour
{
    private static SoundManager m_Instance;
    public static SoundManager Instance
    {
        get
        {
            return m_Instance;
        }
    }

    private void Awake()
    {
        // Each Awake overwrites the instance, so the last SoundManager to wake wins.
        m_Instance = this;
    }

    public Sound[] mClips;
    public AudioSource mMusicSource;
    public AudioSource mSfxSource;

    public void StopMusic()
    {
        mMusicSource.Pause();
    }

    public void ResumeMusic()
    {
        mMusicSource.Play();
    }
    

    public void PlayMusic(SoundType type, bool loop = true)
    {
        if (!Profile.Instance.MusicOn)
            return;

        var clip = GetSoundByType(type);

        if (clip == null)
            return;

        mMusicSource.clip = clip;
        mMusicSource.loop = loop;
        mMusicSource.Play();
    }
    
    public void PlaySfx(SoundType type)
    {
        if (!Profile.Instance.SoundOn)
            return;

        var clip = GetSoundByType(type);

        if (clip == null)
            return;

        mSfxSource.PlayOneShot(clip);
    }

    private AudioClip GetSoundByType(SoundType type)
    {
        // Returns the first matching entry's clip, and null when no entry matches, which both play
        // methods treat as nothing to play.
        foreach (var sound in mClips)
        {
            if (sound.type == type)
                return sound.clip;
        }

        return null;
    }
}
