/*
 * Crossfades between a looping chorus track on one AudioSource and one of two main tracks on
 * another, using the map audio settings of the current game rule. Awake loads those settings, or
 * disables the object when there are none, and then starts both sources playing silently. The
 * static Go picks a track from the current PVE round, and Play fades the chosen source in and the
 * other out through coroutines. Two counters shared by every fade let a newer fade-in or fade-out
 * end an older one early.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using client;

public class MixAudio : MonoBehaviour
{
    public AudioSource bgSource;

    public AudioSource fgSource;

    MapAudio audioData;

    AudioArg bgAudio;

    AudioArg fgAudioA;

    AudioArg fgAudioB;

    /// <summary>
    /// Set in Awake only when map audio exists and cleared in OnDestroy; Go returns false while it
    /// is null.
    /// </summary>
    static MixAudio Instance;

    /// <summary>
    /// Each FadeIn increments this and keeps running only while its captured value is still
    /// current, so any new fade-in, on either source, ends the previous one.
    /// </summary>
    int fadeInIndex;

    int fadeOutIndex;

    public enum Type
    {
        None,
        BG,
        FG_1,
        FG_2
    }

    protected void Awake()
    {
        audioData = CsGameRuleMgr.instance.GetMapAudio(DataPool.CurrentGameRule.id);

        if (audioData == null)
        {
            gameObject.SetActive(false);
            return;
        }

        Instance = this;

        bgAudio = AudioTools.FromAudio(audioData.chorus, true);
        fgAudioA = AudioTools.FromAudio(audioData.mainA, true);
        fgAudioB = AudioTools.FromAudio(audioData.mainB, true);
        Config(bgSource, bgAudio);
        Config(fgSource, fgAudioA);
    }

    protected void OnDestroy()
    {
        Instance = null;
    }

    public static bool Go(bool clear = false)
    {
        if (Instance != null && Instance.audioData != null)
        {
            if (clear || Status.PVE_Round < 1)
            {
                Instance.Play(Type.BG);
            }
            else
            {
                // The round list selects mainB: with PVE_Round 3 and round [2, 5], IndexOf gives
                // -1, so isA is true and FG_1 plays.
                bool isA = Instance.audioData.round.IndexOf(Status.PVE_Round) == -1;
                Instance.Play(isA ? Type.FG_1 : Type.FG_2);
            }

            return true;
        }

        return false;
    }

    void Play(Type t)
    {
        switch (t)
        {
            case Type.BG:
                Play(bgSource, bgAudio, audioData.fadein, 0);
                Stop(fgSource, audioData.fadeout);
                break;

            case Type.FG_1:
                // Foreground fade-ins wait fadeintime before rising, while the chorus fades in
                // with no delay.
                Play(fgSource, fgAudioA, audioData.fadein, audioData.fadeintime);
                Stop(bgSource, audioData.fadeout);
                break;

            case Type.FG_2:
                Play(fgSource, fgAudioB, audioData.fadein, audioData.fadeintime);
                Stop(bgSource, audioData.fadeout);
                break;

            case Type.None:
                // Mutes both sources at once without stopping them, so they keep their playback
                // position.
                bgSource.volume = fgSource.volume = 0;
                break;

            default:
                break;
        }
    }

    static void Config(AudioSource source, AudioArg arg)
    {
        source.clip = arg.clip;
        source.volume = 0;
        // A panLevel of 0 plays the source as 2D sound, unaffected by listener distance.
        source.panLevel = 0;
        source.loop = true;
        source.Play();
    }

    void Play(AudioSource source, AudioArg arg, float fade, float delay)
    {
        // The sample position is carried over when the clip changes, so mainB continues from where
        // mainA was instead of restarting.
        if (source.clip != arg.clip)
        {
            var timeSamples = source.timeSamples;
            source.clip = arg.clip;
            source.timeSamples = timeSamples;
            source.Play();
        }

        // The target is the clip volume scaled by the music setting: volume 0.8 with Music 0.5
        // fades up to 0.4.
        if (fade > 0)
        {
            StartCoroutine(FadeIn(source, fade, delay, arg.volume * GlobalConfigs.Music));
        }
        else
        {
            source.volume = arg.volume * GlobalConfigs.Music;
        }
    }

    void Stop(AudioSource source, float fade)
    {
        // A source that is not playing gets no fade coroutine and is silenced at once.
        if (source.isPlaying)
        {
            StartCoroutine(FadeOut(source, fade));
        }
        else
        {
            source.volume = 0;
        }
    }

    IEnumerator FadeIn(AudioSource source, float time, float delay, float volume)
    {
        // Starts from silence whatever the current volume is, so re-entering a track always ramps
        // up from zero.
        source.volume = 0;
        int tmpIndex = ++fadeInIndex;

        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        float t = 0;
        while(tmpIndex == fadeInIndex && t < time)
        {
            yield return 0;
            t += Time.deltaTime;
            // With time 2 and t 0.5, volume is a quarter of the target; Lerp clamps once t passes
            // time.
            source.volume = Mathf.Lerp(0, volume, t / time);
        }

        // Only a fade that was not superseded sets the exact final volume.
        if (tmpIndex == fadeInIndex)
        {
            source.volume = volume;
        }
    }

    IEnumerator FadeOut(AudioSource source, float time)
    {
        int tmpIndex = ++fadeOutIndex;

        float volume = source.volume;
        // Sources already below 0.05, or a negative time, are cut to zero immediately; a time of 0
        // skips the loop and also ends at zero.
        if (volume < 0.05f || time < 0)
        {
            source.volume = 0;
            yield break;
        }

        float t = 0;
        while (tmpIndex == fadeOutIndex && t < time)
        {
            yield return 0;
            t += Time.deltaTime;
            source.volume = Mathf.Lerp(volume, 0, t / time);
        }

        if (tmpIndex == fadeOutIndex)
        {
            source.volume = 0;
        }
    }
}
