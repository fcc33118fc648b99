/*
 * Loads the clip at path through the level's asset loader if there is one, otherwise through the
 * main UI's loader, then plays it on the attached audio source. If neither loader exists or no
 * clip is found, nothing plays.
 */
using System.Collections;
using UnityEngine;

public class UIAudioSetter : MonoBehaviour
{
    public string path;

    private IEnumerator Start()
    {
        AudioClip clip;
        if (Level.Instance != null && Level.Instance.AssetLoader != null)
        {
            yield return Level.Instance.AssetLoader.Load(path, true, true);
            clip = AssetLoader.getResource<AudioClip>(path);
        }
        else if (MainUI.mainUI != null && MainUI.mainUI.assetLoader != null)
        {
            yield return MainUI.mainUI.assetLoader.Load(path, true, true);
            clip = AssetLoader.getResource<AudioClip>(path);
        }
        else
        {
            yield break;
        }
        if (clip != null)
        {
            audio.clip = clip;
            audio.Play();
        }
    }
}
