/*
 * Counts down on a label from time to 1, one second per number, each with a bounce-in scale. It
 * deactivates itself at the end. Enabling restarts the count, and disabling stops it.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(UILabel))]
public class LabelTimer : MonoBehaviour
{
	public int time;

	UILabel label;
    Vector3 localScale;

	public void Awake()
	{
		label = GetComponent<UILabel>();
        localScale = transform.localScale;
	}

    public void OnEnable()
    {
        StopAllCoroutines();
        StartCoroutine(Countdown());
    }

	public void OnDisable()
	{        
        StopAllCoroutines();
    }    

	IEnumerator Countdown()
	{
		// Example: time 3 shows 3, 2 and 1 over three seconds, then hides. If time is below 1, the
		// label is set to "1" and hidden at once.
		int leftTime = time;

		while (leftTime >= 1)
		{
			label.text = leftTime.ToString();
            // Scales from 10% to the size saved in Awake, so repeated bounces do not shrink the
            // label.
            TweenScale tween = TweenScale.Begin(gameObject, 0.5f, 0.1f * localScale, localScale);
            tween.method = UITweener.Method.BounceIn;
			yield return new WaitForSeconds(1);
			--leftTime;
		}

		label.text = "1";
		NGUITools.SetActive(gameObject, false);
	}
}
