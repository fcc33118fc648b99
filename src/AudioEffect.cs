/*
 * Each time the object is enabled, plays the clip that AudioTools returns for audioResource
 * through the attached AudioSource, using 2D or linear-rolloff 3D settings.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]
public class AudioEffect : MonoBehaviour
{
	public string audioResource;
	public bool is3D;
	public float delay;
	private AudioSource cachedSource;
	
	public void Awake()
	{
		cachedSource = audio;
	}
	
	public void OnEnable()
	{
		StartCoroutine(PlayAudio());
	}
		
	#region AudioControl
	public IEnumerator PlayAudio()
	{
		// This first yield defers the work by one frame, so any delay is counted from the frame
		// after enabling.
		yield return 0;
		if(delay > 0)
		{
			yield return new WaitForSeconds(delay);
		}
		
		AudioClip clip = AudioTools.FromSource(audioResource, true);
		AudioTools.OnClipPlay(clip, cachedSource.loop);
		
		cachedSource.clip = clip;
		
		if(is3D)
		{
			cachedSource.rolloffMode = AudioRolloffMode.Linear;
			audio.panLevel = 1;
			audio.maxDistance = 25;
		}
		else
		{
			audio.panLevel = 0;
		}
		
		// Volume is read from GlobalConfigs at the moment the clip starts.
		cachedSource.volume = GlobalConfigs.Audio;
		cachedSource.Play();
	}
	#endregion
}
