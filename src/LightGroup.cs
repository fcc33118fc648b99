/*
 * Turns every light 180 degrees about the world Z axis once every gap seconds, swapping their
 * orientation back and forth.
 */
using UnityEngine;

public class LightGroup : MonoBehaviour 
{
	float elapse = 0.0f;
	public float gap = 0.5f;
	public Transform[] lights;
	
	public void OnEnable()
	{
		elapse = 0.0f;
	}
	
	public void Update()
	{
		elapse += Time.deltaTime;
		if(elapse >= gap)
		{
			// Subtracting gap keeps the leftover time so flips stay on schedule over uneven
			// frames; a frame longer than two gaps still flips only once.
			elapse -= gap;
			for(int i=0; i<lights.Length; i++)
			{
				lights[i].Rotate(0, 0, 180, Space.World);
			}
		}
	}
}
