/*
 * Plays music and sound effects through one lazily made object with two sources: a looping one for
 * music and one for effects. The object survives level loads. The static flags mute each kind, and
 * turning music back on resumes the current clip.
 */
using UnityEngine;

public class AudionManger : MonoBehaviour {
    public static bool soundOff = false;
    private static bool _musiceOff = false;
    private AudioSource music;
    private AudioSource sound;

    private static AudionManger _inter;
    public static AudionManger inter
    {
        get
        {
            if (_inter == null)
            {
                GameObject newObj = new GameObject("AudionManger");
                _inter = newObj.AddComponent<AudionManger>();
                _inter.music = newObj.AddComponent<AudioSource>();
                _inter.music.loop = true;
                _inter.sound = newObj.AddComponent<AudioSource>();
                DontDestroyOnLoad(newObj);
            }
            return _inter;
        }
    }

    public static bool musiceOff
    {
        get { return _musiceOff; }
        set
        {
            _musiceOff = value;
            // With no clip yet, only the flag changes; a later music Play checks it.
            if (inter.music.clip == null) return;
            if (value)
            {
                inter.music.Stop();
            }
            else
            {
                inter.music.Play();
            }
        }
    }

    public void Play(string name)
    {
        Play(name, false);
    }

    public void Play(string name, bool loop)
    {
        Play(name, loop, false);
    }

    /// <summary>
    /// loop: the music, kept playing while the same is asked for; else a sound effect.
    /// restart: the effect starts over instead of playing over itself.
    /// </summary>
    public void Play(string name, bool loop, bool restart)
    {
        if (loop)
        {
            // Asking for the clip already set returns at once, so the music neither restarts nor
            // starts if stopped.
            if (music.clip != null && music.clip.name == name) return;
            music.clip = Resources.Load<AudioClip>(name);
            if (!musiceOff) music.Play();
        }
        else if (!soundOff)
        {
            // Restart swaps the one effect source's clip, cutting off the effect before it;
            // PlayOneShot layers effects instead.
            if (restart)
            {
                sound.clip = Resources.Load<AudioClip>(name);
                sound.Play();
            }
            else
            {
                sound.PlayOneShot(Resources.Load<AudioClip>(name));
            }
        }
    }
}
