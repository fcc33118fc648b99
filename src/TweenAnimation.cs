/*
 * A show/hide animation. Show fades alpha from 0 to 1 while scaling from 0.9 to 1 over fadeIn
 * seconds. FadeOut does the reverse over fadeOut seconds. Plain Hide just deactivates the object.
 * TriggerIn and TriggerOut each unsubscribe themselves from the tweener, so each runs once per
 * subscription; subclasses override them to act when a fade ends.
 */
using UnityEngine;

public class TweenAnimation : MonoBehaviour
{
	protected float fadeIn  = 0.3f;
	protected float fadeOut = 0.3f;
	protected float fadeScale  = 0.9f;

	public virtual void Show()
	{
		FadeIn();
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}

	protected virtual void FadeIn()
	{
		TweenAlpha tweenAlpha = TweenAlpha.Begin(gameObject, fadeIn, 0, 1);
		tweenAlpha.onFinished += TriggerIn;

		TweenScale.Begin(gameObject, fadeIn, Vector3.one * fadeScale, Vector3.one);
	}

	protected virtual void FadeOut()
	{
		TweenAlpha tweenAlpha =TweenAlpha.Begin(gameObject, fadeOut, 1, 0);
		tweenAlpha.onFinished += TriggerOut;

		TweenScale.Begin(gameObject, fadeOut, Vector3.one, Vector3.one * fadeScale);
	}

	protected virtual void TriggerIn(UITweener tweener)
	{
		tweener.onFinished -= TriggerIn;
	}

	protected virtual void TriggerOut(UITweener tweener)
	{
		tweener.onFinished -= TriggerOut;
	}
}
