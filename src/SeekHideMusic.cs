/*
 * Chooses the music for a hide-and-seek match from the game state. In the final phase it plays a
 * looping track, and between rounds a one-shot waiting track chosen by HeroIn; otherwise it plays
 * the map's background track. Play returns true only when it starts a clip.
 */
using UnityEngine;
using client;

[RequireComponent(typeof(AudioSource))]
public class SeekHideMusic : MonoBehaviour
{
    public int bgAudioId = 1112;
    public int seekWaitAudioId = 1117;
    public int hideWaitAudioId = 1118;
    public int crazyAudioId = 1119;

    int curAudioId = -1;

    public void Awake()
    {
        // The inspector default is replaced by the current map's background audio id.
        bgAudioId = DataPool.CurrentMap.bgAudio;
    }


    public bool Play()
    {
        bool loop = true;
        int audioId = bgAudioId;

        if (HideSeek.Final)
        {
            audioId = crazyAudioId;
        }
        else if (!Status.Rounding)
        {
            loop = false;
            audioId = HideSeek.HeroIn ? hideWaitAudioId : seekWaitAudioId;
        }
        else
        {
			// Stopping here means the check below always sees the source idle during a round, so
			// every call then restarts the background track.
			audio.Stop();
        }

		if (curAudioId != audioId || !audio.isPlaying)
        {
            // The id is recorded even if loading fails, so a later call with the same id retries
            // only when nothing is playing.
            curAudioId = audioId;

            AudioArg arg = AudioTools.FromAudio(audioId, true);
            if (arg != null && arg.clip != null)
            {
			    AudioManager.PlayMusic(audio, arg.clip, arg.volume, loop);
                return true;
            }
        }

        return false;
    }


    public void Stop()
    {
		if (audio.isPlaying)
        {
			audio.Stop();
        }
    }
}
