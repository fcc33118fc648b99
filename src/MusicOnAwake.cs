/*
 * Plays a music clip on the required AudioSource each time the object is enabled, loading it by
 * resource name through an added AssetLoader when no clip was assigned.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicOnAwake : MonoBehaviour 
{
    public string musicResource;
    public AudioClip clip;
    protected AssetLoader loader;
    protected string curMusic = string.Empty;

    public virtual void Awake()
    {
        curMusic = musicResource;
    }

    public virtual void OnEnable()
    {
        if (audio != null)
        {
            if(clip == null)
            {
                loader = gameObject.AddComponent<AssetLoader>();
                // After the first load the clip field stays set, so later enables reuse it without
                // adding another loader.
                clip = loader.LoadAudioClip(curMusic);
            }
            
            audio.clip = clip;
            AudioManager.PlayMusic(audio, audio.clip, 1, audio.loop);
        }
    }
}
