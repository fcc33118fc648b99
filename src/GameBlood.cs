/*
 * Plays a short blood-overlay flash each time the object is enabled. The texture fades up to half
 * alpha over 0.2 s, holds for 0.3 s, fades out over 0.5 s, and then the object deactivates itself.
 * Because of that, enabling it again replays the flash.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(UITexture))]
public class GameBlood : MonoBehaviour {
	
	private const float FadeInTime = 0.2f;

	private const float FadeOutTime = 0.5f;

	private const float FadeDelayTime = 0.3f;

	private const float FadeAlpha = 0.5f;

	private UITexture texture;

	public void Awake(){
		texture = GetComponent<UITexture>();
		texture.alpha = 0.0f;
	}

	public void OnEnable(){
		StartCoroutine(Fading());
	}

	private IEnumerator Fading(){
		texture.alpha = 0.0f;
		float elapse = 0.0f;
		while(elapse < FadeInTime){
			texture.alpha = FadeAlpha * elapse / FadeInTime;
			yield return 0;
			elapse += Time.deltaTime;
		}
		// The frame loop may stop short of the target, so alpha is set to exactly FadeAlpha before
		// the hold.
		texture.alpha = FadeAlpha;
		yield return new WaitForSeconds(FadeDelayTime);
		elapse = 0.0f;
		while(elapse < FadeOutTime){
			texture.alpha = FadeAlpha * (1.0f - elapse / FadeOutTime);
			yield return 0;
			elapse += Time.deltaTime;
		}
		texture.alpha = 0.0f;
		NGUITools.SetActive(gameObject, false);
	}
}
