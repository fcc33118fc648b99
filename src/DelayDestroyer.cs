/*
 * Hands the object to Spawner.Destroy after delay seconds, counted from enabling or from the
 * latest SetDelay call.
 */
using UnityEngine;
using System.Collections;

public class DelayDestroyer : MonoBehaviour
{
	public float delay;
	bool started;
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
	
	/// <summary>
	/// This restarts the countdown even if one is running. The index check in DelayDestroy turns
	/// the earlier run into a no-op.
	/// </summary>
	public void SetDelay(float v)
	{
		delay = v;
		started = true;
		StartCoroutine (DelayDestroy());
	}
	
	IEnumerator DelayDestroy()
	{
		var tmpIndex = ++delayIndex;
		yield return new WaitForSeconds (delay);
		
		if (started && tmpIndex == delayIndex)
		{
			started = false;
			Spawner.Destroy (gameObject, false, false);
		}
	}
}
