/*
 * Indexes the gun audio and general audio config tables by id, building both once on the first
 * read of Instance. Lookups return null for unknown ids instead of throwing.
 */
using System.Collections.Generic;
using com.syvanex.data;

public class AudioConfigs
{
    /// <summary>
    /// Both maps are filled only in the constructor, and a repeated id keeps the last row read.
    /// </summary>
    private readonly Dictionary<int, AudioGun> audioGuns = new Dictionary<int, AudioGun>();
    private readonly Dictionary<int, Audio> audios = new Dictionary<int, Audio>(); 

    private static AudioConfigs instance;
    private AudioConfigs()
    {
        AudioGunMgr audioGunMgr = Config.getCfgData<AudioGunMgr>();
        foreach (AudioGun audioGun in audioGunMgr.AudioGun)
        {
            audioGuns[audioGun.id] = audioGun;
        }
        AudioMgr audioMgr = Config.getCfgData<AudioMgr>();
        foreach (Audio audio in audioMgr.Audio)
        {
            audios[audio.id] = audio;
        }
    }

    public static AudioConfigs Instance
    {
        get
        {
            // The first read creates the instance, which loads both tables.
            return instance ?? (instance = new AudioConfigs());
        }
    }

    public AudioGun GetGunAudio(int id)
    {
        AudioGun t;
        return audioGuns.TryGetValue(id, out t) ? t : null;
    }

    public Audio GetAudio(int id)
    {
        Audio t;
        return audios.TryGetValue(id, out t) ? t : null;
    }
}
