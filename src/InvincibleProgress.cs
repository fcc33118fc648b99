/*
 * Fills a slider from 0 to 1 over the time given to Show, then shrinks the object to zero scale
 * and deactivates it. Show must run before the object is enabled, because OnEnable starts
 * Advancing, which reads duration once.
 */
using System.Collections;
using UnityEngine;

public class InvincibleProgress : MonoBehaviour
{
	public UISlider slider;

	float duration;
	int advanceIndex;

	public void Show(float time)
	{
		duration = time;
		slider.sliderValue = 0;
	}

    protected void OnEnable()
    {
        TweenScale.Begin(gameObject, 0F, Vector3.one);
		StartCoroutine(Advancing());
    }

	IEnumerator Advancing()
	{
		// Re-enabling starts a new run, and the older run stops at its next check.
		int tmpIndex = ++advanceIndex;

		float time = 0;
		// Takes 0.3 s off the fill. Together with the 0.15 s pause and the 0.15 s shrink, the
		// whole sequence lasts about the time given to Show. A result of 0 or less fills the bar
		// at once.
		duration -= 0.3F;
		while (tmpIndex == advanceIndex)
		{
			float lerp = duration > 0 ? time / duration : 1;
			if (lerp >= 1)
			{
				slider.sliderValue = 1;
				break;
			}
			
			slider.sliderValue = lerp;
			yield return 0;
			time += Time.deltaTime;
		}

		if (tmpIndex == advanceIndex)
		{
			yield return new WaitForSeconds(0.15f);
            TweenScale.Begin(gameObject, 0.15f, Vector3.zero);
			yield return new WaitForSeconds(0.15f);
			gameObject.SetActive( false );
		}
	}
}
