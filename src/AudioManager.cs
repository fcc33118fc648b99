/*
 * Static helpers that start music and sound effects, scaling each volume by the global music or
 * audio setting. PlayMusic remembers its source in shared state so later calls can stop it or
 * change its volume while it plays. The effect overloads either spawn a source from a cached
 * prototype or reuse or add one on a given object.
 */
using UnityEngine;

public class AudioManager 
{
    private static AudioSource musicSource = null;

	public static void PlayMusic(AudioSource audio, AudioClip clip, float volume, bool loop)
	{
	    musicSource = audio;
        AudioTools.OnClipPlay(clip, loop);
		audio.clip = clip;
		// Music plays at a quarter strength until AGreenGuider.IsDone, e.g. volume 1 with Music
		// 0.8 gives 0.2 during the guide and 0.8 after.
		audio.volume =volume * GlobalConfigs.Music * (AGreenGuider.IsDone?1f:0.25f);
		audio.panLevel = 0f;
		audio.loop = loop;
		audio.Play();
	}

    public static void StopCurrentMusic()
    {
        if (musicSource != null)
        {
            musicSource.Stop();
        }
        musicSource = null;
    }

    public static void OnVoiceStart()
    {
        // Sets half the global music level, not half of the volume given to PlayMusic; OnVoiceEnd
        // likewise sets the plain global level.
        MusicVolume = GlobalConfigs.Music * 0.5f;
    }

    public static void OnVoiceEnd()
    {
        MusicVolume = GlobalConfigs.Music;
    }

    public static float MusicVolume { 

        set
        {
            // Has no effect when no music was started or it has stopped, so a later PlayMusic
            // applies its own volume.
            if (musicSource != null && musicSource.isPlaying)
            {
                musicSource.volume = value;
            }
        }
    }

    public static void PlayAudio(AudioClip clip, Vector3 pos, float volume, bool d3 = true, bool exclusive = false)
	{
		if(clip == null) return;

        GameObject prototype = ACache.GetPrototype("AudioSource");
        if (prototype == null) return;
        // Exclusive requests get a fresh instance; otherwise Spawner supplies the object.
        GameObject dynamicSource = exclusive ? GameObject.Instantiate(prototype) as GameObject : Spawner.Create(prototype, false, true, false);
		dynamicSource.transform.position = pos;
		AudioSource source = dynamicSource.GetComponent<AudioSource>();
        AudioTools.OnClipPlay(clip, source.loop);
        source.clip = clip;
		source.panLevel = d3 ? 1 : 0;
		source.volume = volume * GlobalConfigs.Audio;
        // Uses linear rolloff out to 30 units; the private overload may still skip playback on a
        // low audio setting.
        PlayAudio(source, AudioRolloffMode.Linear, 30);
    }

    public static void PlayAudio(GameObject go, AudioClip clip, bool loop, float volume, bool share, bool d3 = true)
    {
        if (clip == null)
            return;
        AudioSource audio = null;
        
        if (share) 
            audio = go.GetComponent<AudioSource>();

        if (audio == null)
            audio = go.AddComponent<AudioSource>();

        audio.clip = clip;
        audio.loop = loop;
        AudioTools.OnClipPlay(clip, loop);
        audio.panLevel = d3 ? 1 : 0;
		audio.volume = volume * GlobalConfigs.Audio;
        // An inactive or disabled source is configured but not played; 3D sounds use Play, 2D ones
        // PlayOneShot.
        if (audio.isActiveAndEnabled)
        {
            if (d3) audio.Play(); else audio.PlayOneShot(clip);
        }
        // A source added for a non-shared call is destroyed once the clip length has passed, even
        // when loop is set.
        if (!share)
            GameObject.DestroyObject(audio, clip.length);
    }

    public static void ConfigAudio(AudioSource audio, AudioClip clip, bool loop = false, float volume = 1, float pitch = 1)
    {
        audio.clip = clip;
        audio.volume = volume * GlobalConfigs.Audio;
        audio.loop = loop;		
		audio.panLevel = 1.0f;
		audio.pitch = pitch;
		audio.rolloffMode = AudioRolloffMode.Linear;
		audio.minDistance = 1.0f;
		audio.maxDistance = 25.0f;
    }

    private static void PlayAudio(AudioSource source, AudioRolloffMode rolloff = AudioRolloffMode.Linear, float maxDistance = 30)
    {
        // Sounds are silent at audio level 0.1 or below, unlike the GameObject overload, which has
        // no such check.
        if (GlobalConfigs.Audio <= 0.1f) return;
        if (!source.isActiveAndEnabled) return;
        source.rolloffMode = rolloff;
        source.maxDistance = maxDistance;
        source.Play();
    }
}
