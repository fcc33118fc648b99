/*
 * Flashes a UITexture. Play activates the object and starts Fading, which fades in to FadeAlpha,
 * holds it, fades out, then deactivates the object. A fade still running from an earlier Play
 * stops when a newer one starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UITexture))]
public class TextureFader : MonoBehaviour
{
	UITexture texture;
	public float FadeInTime = 0.2F;
	public float FadeOutTime = 0.3F;
	public float FadeDelayTime = 0.3F;
	public float FadeAlpha = 0.5F;

	/// <summary>
	/// Generation counter. Play increments it, and older Fading runs stop when it no longer
	/// matches.
	/// </summary>
	int fadeIndex = 1;

	public void Awake()
	{
		texture = GetComponent<UITexture>();
		texture.alpha = 0;
	}

	public void Play()
	{
		if (!gameObject.activeInHierarchy)
		{
			NGUITools.SetActive(gameObject, true);
		}
		
		StartCoroutine(Fading());
	}
	
	/// <summary>
	/// Defaults: alpha rises from 0 to 0.5 over 0.2 s, holds for 0.3 s, falls to 0 over 0.3 s, then
	/// the object deactivates, about 0.8 s in all. Calling Play mid-fade restarts from alpha 0.
	/// </summary>
	IEnumerator Fading()
	{
		int tmpIndex = ++fadeIndex;
		texture.alpha = 0F;

		float elapse = 0F;
		while (tmpIndex == fadeIndex && elapse < FadeInTime)
		{
			texture.alpha = FadeAlpha * elapse / FadeInTime;
			yield return 0;
			elapse += Time.deltaTime;
		}

		if (tmpIndex == fadeIndex)
		{
			texture.alpha = FadeAlpha;
			yield return new WaitForSeconds(FadeDelayTime);
			elapse = 0F;
			while (tmpIndex == fadeIndex && elapse < FadeOutTime)
			{
				texture.alpha = FadeAlpha * (1F - elapse / FadeOutTime);
				yield return 0;
				elapse += Time.deltaTime;
			}

			if (tmpIndex == fadeIndex)
			{
				texture.alpha = 0F;
				NGUITools.SetActive(gameObject, false);
			}
		}
	}
}
