/*
 * Sets the playback speed of the default animation clip to a random value between minSpeed and
 * maxSpeed each time the object is enabled.
 */
using UnityEngine;

public class AnimSpeedRandomizer : MonoBehaviour
{
	public float minSpeed;
	public float maxSpeed;
	
	public void OnEnable()
	{
		animation[animation.clip.name].speed = Random.Range(minSpeed, maxSpeed);
	}
}
