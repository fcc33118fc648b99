/*
 * Plays log_1_1.mov full screen on a white background with hidden controls, then after 0.1 seconds
 * activates ui, which must be assigned.
 */
using UnityEngine;
using System.Collections;

public class ShotMoviePlayer : MonoBehaviour 
{	
	public GameObject ui;

	public IEnumerator Start()
	{
        Handheld.PlayFullScreenMovie("log_1_1.mov",
                                     Color.white,
                                     FullScreenMovieControlMode.Hidden,
                                     FullScreenMovieScalingMode.Fill);
        yield return new WaitForSeconds(0.1f);	

		ui.SetActive(true);
	}
}
