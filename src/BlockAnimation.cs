/*
 * Slides two halves, left and right, mirror-wise along x between a closed offset and an open
 * offset. DoReset jumps straight to the end state. DoClose tweens for at most Tween seconds, then
 * calls finish. A shared counter, tweenIndex, cancels any running tween whenever a reset or a
 * newer tween starts.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BlockAnimation : MonoBehaviour {
	public const float Tween = 0.35f;
	public const float onpos = 23f;
	public const float offpos = 255f;

	public Transform left;
	public Transform right;

	private int tweenIndex = 1;
	
	public bool closed {
		get;
		private set;
	}

	public void DoReset (bool close = true) {
		tweenIndex++;
		closed = close;
		Position (close ? onpos : offpos);
	}
	
	public void DoClose (bool close, Action finish = null) {
		if (closed != close) {
			closed = close;
			float src = close ? offpos : onpos;
			float dst = close ? onpos : offpos;			
			StartCoroutine( Tweening(src, dst, finish) );
		}
	}
	
	private IEnumerator Tweening (float from, float end, Action finish) {
		// Each tween claims a fresh index; a later DoReset or tween bumps the counter, which stops
		// this loop and skips finish.
		int tmpIndex = ++tweenIndex;
		
		float pos = right.localPosition.x;
		// A tween that starts mid-move begins at the share of the distance already covered. For
		// example, going to 255 from x = 139 gives 0.35 * (1 - 116/232) = 0.175 s, and Lerp at 0.5
		// resumes at 139.
		float elapse = Tween * (1 - Mathf.Abs (end - pos) / (onpos + offpos - 2 * onpos));
		while (tmpIndex == tweenIndex && elapse < Tween) {
			yield return 0;
			elapse += Time.deltaTime;
			
			float lerp = elapse / Tween;
			pos = Mathf.Lerp (from, end, lerp);
			Position(pos);
		}
		
		if (tmpIndex == tweenIndex) {
			Position (end);
			if (finish != null) {
				finish();
			}
		}
	}

	private void Position (float pos) {
		left.localPosition = Vector3.left * pos;
		right.localPosition = Vector3.right * pos;
	}
}
