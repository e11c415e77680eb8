/*
 * Loads each effect from Resources by path and plays it through one AudioSource on this object, at
 * the volume stored for the effect's group. SetSFXGroupVolume fills that table and PlaySFX reads
 * it; musicVolume is only stored.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays sound effects at the volume of their group.
/// </summary>
public class EvilAudioManager : MonoBehaviour
{
    protected static EvilAudioManager _self;

    public static EvilAudioManager Self
    {
        get
        {
            if (_self == null)
            {
                // Cached after the first find; with no EvilAudioManager in the scene it stays null
                // and is searched for again on each access.
                _self = FindObjectOfType(typeof(EvilAudioManager)) as EvilAudioManager;
            }

            return _self;
        }
    }

    public float musicVolume = 1f;
    public Dictionary<string, float> groupVolumes = new Dictionary<string, float>();
    private AudioSource source;

    public void SetMusicVolume(float volume)
    {
        musicVolume = volume;
    }

    public void SetSFXGroupVolume(string group, float volume)
    {
        groupVolumes[group] = volume;
    }

    /// <summary>
    /// A group whose volume was never set plays at full volume.
    /// </summary>
    public void PlaySFX(string path, string group)
    {
        AudioClip clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
        if (clip == null)
        {
            EvilLogger.log("EvilAudioManager: sound not found: " + path, LogMode.error);
            return;
        }
        if (source == null)
        {
            // Added when the first clip loads, so a missing clip adds no source.
            source = gameObject.AddComponent<AudioSource>();
        }
        float volume;
        if (!groupVolumes.TryGetValue(group, out volume))
        {
            volume = 1f;
        }
        source.PlayOneShot(clip, volume);
    }
}
