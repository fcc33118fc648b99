/*
 * While enabled, flips every light's z rotation by 180 degrees each half second; the coroutine
 * restarts on each enable.
 */
using UnityEngine;
using System.Collections;

public class SlotLights : MonoBehaviour
{
	private const float gap = 0.5f;
	public Transform[] lights;
	
	public void OnEnable()
	{
		StartCoroutine(Moving());
	}
	
	private IEnumerator Moving()
	{
		while(enabled)
		{
			yield return new WaitForSeconds(gap);
			
			foreach (Transform tf in lights)
			{
				Vector3 ea = tf.localEulerAngles;
				ea.z = (int)(ea.z + 180) % 360;
				tf.localEulerAngles = ea;
			}
		}
	}
}
