/*
 * Keeps one background-music player alive across scene loads and sets its volume from the shared
 * StaticVar.BGMOn setting, where 1 to 3 are loudness levels and any other value is silent. Awake
 * keeps the first controller and destroys the GameObject of any later one. Start caches the
 * AudioSource on the same object, loads the gameplay clip on loop and applies the volume.
 * PlayStart, the volume methods and the clip switches all use that cached source, so they must run
 * after Start.
 */
using System;
using UnityEngine;

[Serializable]
public class BGMController : MonoBehaviour
{
    public AudioClip bgmClip;
    public AudioClip missionClip;
    private AudioSource source;
    /// <summary>
    /// Set by the first Awake; GetInstance returns null until then.
    /// </summary>
    [NonSerialized] private static BGMController instance;

    public static BGMController GetInstance()
    {
        return instance;
    }

    public virtual void Awake()
    {
        // A controller that arrives with a newly loaded scene removes its own GameObject, so only
        // the first one keeps playing.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        else
        {

            instance = this;
        }
        // シーン遷移で破棄されないようにする。
        DontDestroyOnLoad(gameObject);
    }

    public virtual void Start()
    {
        // The AudioSource must sit on this same GameObject; every later method works through this
        // cached reference.
        source = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
        source.clip = bgmClip;
        source.loop = true;
        SetVolume();
    }

    public virtual void PlayStart()
    {
        SetVolume();
        // Only levels 1 to 3 start playback. The isPlaying check stops a track that is already
        // running from restarting at its beginning.
        if (StaticVar.BGMOn == 1 || StaticVar.BGMOn == 2 || StaticVar.BGMOn == 3)
        {
            if (!source.isPlaying)
            {
                source.Play();
            }
        }
    }

    public virtual void StopBGM()
    {
        source.Stop();
    }

    public virtual void PauseBGM()
    {
        if (source.isPlaying)
        {
            source.Pause();
        }
    }

    public virtual void SetVolume()
    {
        // Maps the level to full volume, e.g. BGMOn 2 gives 0.65; 0 or an unknown value mutes.
        switch (StaticVar.BGMOn)
        {
            case 1:
                source.volume = 0.35f;
                break;
            case 2:
                source.volume = 0.65f;
                break;
            case 3:
                source.volume = 1.0f;
                break;
            default:
                source.volume = 0.0f;
                break;
        }
    }

    public virtual void SetLowVolume()
    {
        // Quieter counterpart of SetVolume, e.g. BGMOn 2 gives 0.1 instead of 0.65; calling
        // SetVolume (directly or via PlayStart) restores the normal level.
        switch (StaticVar.BGMOn)
        {
            case 1:
                source.volume = 0.08f;
                break;
            case 2:
                source.volume = 0.1f;
                break;
            case 3:
                source.volume = 0.2f;
                break;
            default:
                source.volume = 0.0f;
                break;
        }
    }

    public virtual void ChangeBgmGamePlay()
    {
        // Only the clip is swapped here; it is heard after a Play, and PlayStart skips Play while
        // the source reports it is playing.
        source.clip = bgmClip;
    }

    public virtual void ChangeBgmMission()
    {
        source.clip = missionClip;
    }

    public virtual void Main() {}
}
