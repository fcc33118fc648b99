/*
 * Holds small shared types for weapons. SightOper pairs a sight with a force flag, which defaults
 * to false. AGunAudio holds a gun's sound set, built from an AudioGun config looked up by weapon
 * id, falling back to the id's prototype. Each sound property builds its AudioArg on first read
 * and caches it in its field. LoadAllAudio builds every sound at once and sets the loaded flag;
 * after that, property reads only return the cached fields.
 */
using com.syvanex.data;
public struct SightOper
{
    public ASight sight;
    public bool force;
    public SightOper(ASight sight, bool force = false)
    {
        this.sight = sight;
        this.force = force;
    }
}

[System.Serializable]
public class AGunAudio
{
    private bool loaded;
    public AudioArg fireAudio;
    public AudioArg takeAudio;
    public AudioArg emptyAudio;
    public AudioArg clipOutAudio;
    public AudioArg clipInAudio;
    public AudioArg fireFeedAudio;
    public AudioArg fireSlapAudio;
    public AudioArg clipFeedAudio;
    public AudioArg clipSlapAudio;

    /// <summary>
    /// Starts as an empty config, so the properties can be read even when GetGunAudio found no
    /// entry.
    /// </summary>
    private AudioGun audioGun = new AudioGun();

    public AGunAudio()
    {
    }

    public AudioArg FireAudio
    {
        get
        {
            return this.GetAudioArg(ref this.fireAudio, this.audioGun.fireSource, this.audioGun.fireDelay, this.audioGun.fireVolume);
        }
    }

    public AudioArg TakeAudio
    {
        get
        {
            return this.GetAudioArg(ref this.takeAudio, this.audioGun.takeSource, this.audioGun.takeDelay, this.audioGun.takeVolume);
        }
    }

    public AudioArg EmptyAudio
    {
        get
        {
            return this.GetAudioArg(ref this.emptyAudio, this.audioGun.emptySource, this.audioGun.emptyDelay, this.audioGun.emptyVolume);
        }
    }

    public AudioArg ClipOutAudio
    {
        get
        {
            return this.GetAudioArg(ref this.clipOutAudio, this.audioGun.clipOutSource, this.audioGun.clipOutDelay, this.audioGun.clipOutVolume);
        }
    }

    public AudioArg ClipInAudio
    {
        get
        {
            return this.GetAudioArg(ref this.clipInAudio, this.audioGun.clipInSource, this.audioGun.clipInDelay, this.audioGun.clipInVolume);
        }
    }

    public AudioArg FireFeedAudio
    {
        get
        {
            return this.GetAudioArg(ref this.fireFeedAudio, this.audioGun.fireFeedSource, this.audioGun.fireFeedDelay, this.audioGun.fireFeedVolume);
        }
    }

    public AudioArg FireSlapAudio
    {
        get
        {
            return this.GetAudioArg(ref this.fireSlapAudio, this.audioGun.fireSlapSource, this.audioGun.fireFeedDelay, this.audioGun.fireFeedVolume);
        }
    }

    public AudioArg ClipFeedAudio
    {
        get
        {
            return this.GetAudioArg(ref this.clipFeedAudio, this.audioGun.clipFeedSource, this.audioGun.clipFeedDelay, this.audioGun.clipFeedVolume);
        }
    }

    public AudioArg ClipSlapAudio
    {
        get
        {
            return this.GetAudioArg(ref this.clipSlapAudio, this.audioGun.clipSlapSource, this.audioGun.clipSlapDelay, this.audioGun.clipSlapVolume);
        }
    }

    /// <summary>
    /// After LoadAllAudio the field is returned as it is, even if null. Before that, a null field
    /// is built and stored through the ref, so later reads reuse it. A sound with an empty source
    /// gives null and is tried again on every read.
    /// </summary>
    private AudioArg GetAudioArg(ref AudioArg audioArg, string source, float delay, float volume)
    {
        if (this.loaded)
        {
            return audioArg;
        }
        return audioArg ?? (audioArg = AGunAudio.GetAudio(source, delay, volume));
    }

    public void LoadAllAudio()
    {
        if (this.loaded)
        {
            return;
        }
        // The flag is set before loading, so a repeat call returns at once.
        this.loaded = true;
        this.fireAudio = AGunAudio.GetAudio(this.audioGun.fireSource, this.audioGun.fireDelay, this.audioGun.fireVolume);
        this.takeAudio = AGunAudio.GetAudio(this.audioGun.takeSource, this.audioGun.takeDelay, this.audioGun.takeVolume);
        this.emptyAudio = AGunAudio.GetAudio(this.audioGun.emptySource, this.audioGun.emptyDelay, this.audioGun.emptyVolume);
        this.clipOutAudio = AGunAudio.GetAudio(this.audioGun.clipOutSource, this.audioGun.clipOutDelay, this.audioGun.clipOutVolume);
        this.clipInAudio = AGunAudio.GetAudio(this.audioGun.clipInSource, this.audioGun.clipInDelay, this.audioGun.clipInVolume);
        this.fireFeedAudio = AGunAudio.GetAudio(this.audioGun.fireFeedSource, this.audioGun.fireFeedDelay, this.audioGun.fireFeedVolume);
        this.fireSlapAudio = AGunAudio.GetAudio(this.audioGun.fireSlapSource, this.audioGun.fireFeedDelay, this.audioGun.fireFeedVolume);
        this.clipFeedAudio = AGunAudio.GetAudio(this.audioGun.clipFeedSource, this.audioGun.clipFeedDelay, this.audioGun.clipFeedVolume);
        this.clipSlapAudio = AGunAudio.GetAudio(this.audioGun.clipSlapSource, this.audioGun.clipSlapDelay, this.audioGun.clipSlapVolume);
    }

    /// <summary>
    /// Always returns a new instance: first the exact id is tried, then AWeapon.Prototype(id); if
    /// both are missing, the default empty config stays.
    /// </summary>
    public static AGunAudio GetGunAudio(int id)
    {
        AGunAudio aGunAudio = new AGunAudio();
        AudioGun gunAudio = AudioConfigs.Instance.GetGunAudio(id);
        if (gunAudio == null)
        {
            id = AWeapon.Prototype(id);
            gunAudio = AudioConfigs.Instance.GetGunAudio(id);
        }
        if (gunAudio != null)
        {
            aGunAudio.audioGun = gunAudio;
        }
        return aGunAudio;
    }

    public static AudioArg GetAudio(string source, float delay, float volume)
    {
        // No source means no sound for that slot: null is returned and no clip is loaded.
        if (string.IsNullOrEmpty(source))
        {
            return null;
        }
        // Sources are relative to the weapon sound folder, so a source of "fire01" loads
        // "Sound/Weapon/fire01".
        string text = "Sound/Weapon/" + source;
        AudioArg result = new AudioArg
        {
            path = text,
            clip = AudioTools.FromSource(text, false),
            delay = delay,
            volume = volume
        };
        return result;
    }
}
