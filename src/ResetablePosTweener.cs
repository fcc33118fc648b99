/*
 * Sets the tween's mFactor back to zero every time the object is enabled.
 */
using UnityEngine;

public class ResetablePosTweener : TweenTransform
{
	protected override void OnEnable()
	{
		mFactor = 0f;
	}
}
