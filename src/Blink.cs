/*
 * Keeps its object's alpha looping between 0 and 1 in step-second tweens, each finish handler
 * starting the opposite fade.
 */
using UnityEngine;

public class Blink : MonoBehaviour {
	public float step;

	public void OnEnable() {
		TweenAlpha tweener = TweenAlpha.Begin(gameObject, step, 0, 1);
		tweener.onFinished += onFadeIn;
	}

	private void onFadeIn(UITweener tween) {
		// Each handler removes itself before the next fade starts, so only the newly added handler
		// answers the next finish.
		tween.onFinished -= onFadeIn;
		TweenAlpha tweener = TweenAlpha.Begin(gameObject, step, 1, 0);
		tweener.onFinished += onFadeOut;
	}

	private void onFadeOut(UITweener tween) {
		tween.onFinished -= onFadeOut;
		TweenAlpha tweener = TweenAlpha.Begin(gameObject, step, 0, 1);
		tweener.onFinished += onFadeIn;
	}
}
