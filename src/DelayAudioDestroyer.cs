/*
 * Hands the object to Spawner.Destroy once the assigned source's clip length has passed, counting
 * from the frame after enabling.
 */
using UnityEngine;
using System.Collections;

public class DelayAudioDestroyer : MonoBehaviour
{
	bool started;
	public AudioSource source;
	int delayIndex;

	void OnEnable()
	{
		if (started)
		{
			return;
		}	
		started = true;
		
		StartCoroutine (DelayDestroy());
	} 
	
	void OnDisable()
	{
		started = false;
	}
	
	IEnumerator DelayDestroy()
	{
		yield return 0;

		// Each run takes a new index. Only the latest run may destroy, and only while started is
		// still set.
		var tmpIndex = ++delayIndex;

		if (source.clip != null)
		{
			yield return new WaitForSeconds (source.clip.length);
		}
		
		if (started && tmpIndex == delayIndex)
		{
			started = false;
			Spawner.Destroy (gameObject, false, false);
		}
	}
}
