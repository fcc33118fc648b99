/*
 * Caches audio clips by resource path and plays configured audio entries, loading clips either at
 * once or through an asynchronous asset loader. FromAudio builds an AudioArg from an Audio config
 * entry, taking its clip from the FromSource cache. The PlayAudio overloads either play that clip
 * at once or queue a load whose callback stores the clip with AddSource and then plays it.
 * OnClipPlay stamps when a one-shot clip ends, the GC coroutine uses those stamps to unload idle
 * clips one per pass, and Release unloads and forgets every cached clip at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;

public class AudioTools
{
    public static class Fixed { public const int ADD_TALENT = 41; }

    /// <summary>
    /// Path-keyed cache shared by FromSource, AddSource, GC and Release; it can hold null values,
    /// which GC later drops.
    /// </summary>
    private static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

    /// <summary>
    /// 播放过的clip用于GC
    /// </summary>
    private static readonly Dictionary<AudioClip, float> playedInfo = new Dictionary<AudioClip, float>();

    /// <summary>
    /// Stores the expected end time; e.g. a 3 s clip started at Time.time 100 gets 103. A looping
    /// play adds no entry.
    /// </summary>
    public static void OnClipPlay(AudioClip clip, bool loop)
    {
        if (!loop)
        {
            float stopTime = Time.time + clip.length;
            playedInfo[clip] = stopTime;
        }
    }

    /// <summary>
    /// Never ends on its own; it runs until the coroutine's host stops it.
    /// </summary>
    public static IEnumerator GC()
    {
        while (true)
        {
            // Backs off while the asset loader was used in the last 0.1 s, so unloading does not
            // run during active loading.
            while (Time.time - AssetLoader.LastAccessLoadedResTime < 0.1f)
            {
                yield return new WaitForSeconds(0.1f);
            }

            // Each pass removes at most one entry and breaks right away, since changing a
            // Dictionary while enumerating it makes the next foreach step throw.
            bool destroyed = false;
            foreach (KeyValuePair<string, AudioClip> clipInfo in clips)
            {
                if (clipInfo.Value == null)
                {
                    destroyed = true;
                    clips.Remove(clipInfo.Key);
                    break;
                }
                float time;
                // Cached clips whose play ended more than 5 s ago are unloaded; with an end time
                // of 103 this fires once Time.time passes 108.
                if (playedInfo.TryGetValue(clipInfo.Value, out time) && time + 5f < Time.time)
                {
                    destroyed = true;
                    clips.Remove(clipInfo.Key);
                    playedInfo.Remove(clipInfo.Value);
                    Resources.UnloadAsset(clipInfo.Value);
                    break;
                }
            }

            // The playedInfo pass runs only when the cache pass removed nothing, and uses a longer
            // 10 s grace, so it mostly reaches clips no longer in the cache; e.g. end time 103 is
            // destroyed after 113.
            if (!destroyed)
            {
                foreach (KeyValuePair<AudioClip, float> playInfo in playedInfo)
                {
                    // A destroyed key sets the flag and its entry is dropped from playedInfo.
                    if (playInfo.Key == null)
                    {
                        destroyed = true;
                        playedInfo.Remove(playInfo.Key);
                        break;
                    }

                    if (playInfo.Value + 10 < Time.time)
                    {
                        destroyed = true;
                        playedInfo.Remove(playInfo.Key);
                        Resources.UnloadAsset(playInfo.Key);
                        UnityEngine.Object.DestroyImmediate(playInfo.Key);
                        break;
                    }
                }
            }

            // Polls quickly after a removal to work through a backlog, and every 2 s otherwise.
            yield return new WaitForSeconds(destroyed ? 0.2f : 2f);
        }
    }

    public static AudioArg FromAudio(int audioid, bool loadIfNotExists = true)
    {
        Audio audio = AudioConfigs.Instance.GetAudio(audioid);
        return audio != null ? FromAudio(audio, loadIfNotExists) : null;
    }

    /// <summary>
    /// The resource path is "Sound/" plus the config source. Loop is true when the config value is
    /// within 0.1 of 1, so 1 gives true and 0 gives false. The clip is null when it is not cached
    /// and loadIfNotExists is false.
    /// </summary>
    private static AudioArg FromAudio(Audio audio, bool loadIfNotExists = true)
    {
        string path = "Sound/" + audio.source;

        AudioClip clip = FromSource(path, loadIfNotExists);
        return new AudioArg
        {
            path = path,
            clip = clip,
            delay = audio.delay,
            volume = audio.volume,
            loop = Math.Abs(audio.loop - 1) < 0.1f,
            gap = audio.gap,
        };
    }

    public static void AddSource(string path, AudioClip clip)
    {
        clips[path] = clip;
    }

    /// <summary>
    /// A cache miss loads through the level's loader if a level exists, else through
    /// AudioLoader.Assetloader. The result is cached even when it is null; GC later removes such
    /// null entries, so a later call can try again.
    /// </summary>
    public static AudioClip FromSource(string path, bool loadIfNotExists = true)
    {
        AudioClip clip;
        if (!clips.TryGetValue(path, out clip))
        {
            if (!loadIfNotExists)
                return null;
            if (Level.Instance != null)
                clip = Level.Instance.AssetLoader.LoadAudioClip(path);
            else
                clip = AudioLoader.Assetloader.LoadAudioClip(path);
            clips.Add(path, clip);
        }
        return clip;
    }

    /// <summary>
    /// Picks the level loader first, then the current window's loader. The clip is loaded at once
    /// only when forced or when there is no usable loader; otherwise a miss is filled
    /// asynchronously. Returns the clip only when it played right away, and null when the entry is
    /// unknown, a load is pending or nothing could be loaded.
    /// </summary>
    public static AudioClip PlayAudio(int audioid, bool exclusive = false, bool forceLoad = false)
    {
        AssetLoader loader = null;
        if (Level.Instance != null)
        {
            loader = Level.Instance.AssetLoader;
        }
        else if (WindowMgr.current != null)
        {
            loader = WindowMgr.current.loader;
        }
        AudioArg arg = FromAudio(audioid, forceLoad || loader == null || !loader.isActiveAndEnabled);
        if (arg == null)
            return null;

        if (arg.clip != null)
        {
            AudioManager.PlayAudio(arg.clip, Vector3.zero, arg.volume, false, exclusive);
            return arg.clip;
        }

        if(arg.loading)
        {
            return null;
        }

        if(loader == null)
        {
            return null;
        }

        arg.loading = true;
        // The callback caches the loaded clip and plays it non-positionally at the origin with the
        // config volume.
        loader.LoadAudioClip(arg.path, delegate(AudioClip retClip)
        {
            arg.loading = false;

            AddSource(arg.path, retClip);
            arg.clip = retClip;

            AudioManager.PlayAudio(arg.clip, Vector3.zero, arg.volume, false, exclusive);
        });
        return null;
    }

    /// <summary>
    /// Positional variant that never loads at once and scales the config volume by the argument, so
    /// 0.8 × 0.5 plays at 0.4. It queues an asynchronous load only when a level exists, so outside
    /// a level an uncached clip is not played.
    /// </summary>
    public static void PlayAudio(int audioid, Vector3 pos, float volume = 1, bool exclusive = false)
    {
        AudioArg arg = AudioTools.FromAudio(audioid, false);
        if (arg == null)
            return;

        if (arg.clip != null)
        {
            AudioManager.PlayAudio(arg.clip, pos, arg.volume * volume, true, exclusive);
        }
        else
        {
            if (!arg.loading && !string.IsNullOrEmpty(arg.path))
            {
                arg.loading = true;
                if (Level.Instance != null)
                    Level.Instance.AssetLoader.LoadAudioClip(arg.path, delegate(AudioClip retClip)
                    {
                        arg.loading = false;

                        AddSource(arg.path, retClip);
                        arg.clip = retClip;

                        AudioManager.PlayAudio(arg.clip, pos, arg.volume * volume, true, exclusive);
                    });
            }
        }
    }

    /// <summary>
    /// Unloads every cached clip and empties both maps.
    /// </summary>
    public static void Release()
    {
        playedInfo.Clear();
        foreach (AudioClip clip in clips.Values)
        {
            Resources.UnloadAsset(clip);
        }
        clips.Clear();
    }
}
