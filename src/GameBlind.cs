/*
 * Shows a white blind overlay. Startup stores duration and alpha, and enabling the object runs
 * Fading, which holds the alpha for the duration, fades it at five per second, then deactivates
 * the object. blindIndex marks the current run; Stop or a new run changes it, so an older
 * coroutine exits without touching the object.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(UISprite))]
public class GameBlind : MonoBehaviour {
	private const float FadeOut = 5f;
	
	private UISprite sprite;
	private float blindTime;
	private float blindIntensity;
	private int blindIndex = 0;
	
	public void Awake() {
		sprite = GetComponent<UISprite>();
	}
	
	public void Startup(float time, float intensity = 1) {
		blindTime = time;
		blindIntensity = intensity;
	}
	
	public void Stop() {
		blindIndex = 0;
		if (gameObject.activeSelf) {
			gameObject.SetActive(false);
		}
	}
	
	public void OnEnable() {
		StartCoroutine(Fading());
	}
	
	private IEnumerator Fading() {
		var tmpIndex = ++blindIndex;
		var color = Color.white;
		color.a = blindIntensity;
		sprite.color = color;
		
		// Normal
		float time = blindTime;
		while (tmpIndex == blindIndex && time > 0f) {
			yield return 0;
			time -= Time.deltaTime;
		}
		
		// Fade out.
		float alpha = blindIntensity;
		while (tmpIndex == blindIndex) {
			yield return 0;
			
			alpha -= Time.deltaTime * FadeOut;
			// Breaking before assigning leaves the sprite at its last positive alpha when the
			// object is deactivated.
			if (alpha < 0f) {
				break;
			}
			
			color.a = alpha;
			sprite.color = color;
		}
		
		if (tmpIndex == blindIndex) {
			gameObject.SetActive(false);
			blindIndex = 0;
		}
	}
}
