/*
 * Moves a trail-rendered object around a rectangle framing the parent's BoxCollider, enlarged by
 * margin on every side. It visits the corners in the order top-left, top-right, bottom-right,
 * bottom-left. The loop is started by OnEnable when autoPlay is set, or by PerformLatency
 * otherwise. The parent's UIButtonScale stops the loop when scaling starts and restarts it when
 * scaling finishes. While the loop is stopped the trail time is zero, and Begin restores the saved
 * time.
 */
using UnityEngine;
using System.Collections;

public class UIButtonComet : WaitForAnimator
{
	/// <summary>
	/// vertices has four entries, and Begin's wrap tests use the same value.
	/// </summary>
	private const int Count = 4;
	
	private Vector3 mBounds;

	public bool autoPlay;

	public float interval;

	public float duration;

	/// <summary>
	/// Kept across restarts, so a restarted loop continues from the corner index it had reached.
	/// </summary>
	private int mIndex;

	public float margin;

	private TrailRenderer trailRenderer;

	/// <summary>
	/// Set by Begin and cleared by OnDisable. It stops OnEnable from starting a second loop.
	/// </summary>
	private bool isRunning;

	private Vector3[] vertices = new Vector3[4];
	
	private float mTrailTime;

	public void Awake()
	{
		Transform bg = transform.parent;
		mBounds = bg.GetComponent<BoxCollider>().size;

		// Example: collider 200×80 with margin 10 gives corners (−110,50), (110,50), (110,−50) and
		// (−110,−50).
		Vector3 top_left = new Vector3(-mBounds.x / 2 - margin,  mBounds.y / 2 + margin, 0);
		vertices[0] = top_left;
		Vector3 top_right = new Vector3( mBounds.x / 2 + margin, mBounds.y / 2 + margin, 0);
		vertices[1] = top_right;
		Vector3 bottom_right = new Vector3(mBounds.x / 2 + margin, -mBounds.y / 2 - margin, 0);
		vertices[2] = bottom_right;
		Vector3 bottom_left = new Vector3(-mBounds.x / 2 - margin,-mBounds.y / 2 - margin, 0);
		vertices[3] = bottom_left;

		transform.localPosition = vertices[0];

		trailRenderer = gameObject.GetComponent<TrailRenderer>();
		UIButtonScale buttonScale = bg.GetComponent<UIButtonScale>();
		if (buttonScale != null)
		{
			buttonScale.onScale += onButtonScale;
		}
		// Saves the configured trail length before any code zeroes it.
		mTrailTime = trailRenderer.time;
	}

	private void onButtonScale(bool finished)
	{
		trailRenderer.time = 0;
		if (!finished)
		{
			// Scaling has started: only the loop stops, and the current tween keeps running.
			StopAllCoroutines();
		}
		else
		{
			StartCoroutine(Begin(mTrailTime));
		}
	}
	
	public override void PerformLatency()
	{
		// Auto-play comets are started by OnEnable instead.
		if (autoPlay)
		{
			return;
		}
		
		trailRenderer.time = 0;
		StartCoroutine(Begin(mTrailTime));
	}

	public void OnEnable()
	{
		if (!autoPlay || isRunning)
		{
			return;
		}
		
		trailRenderer.time = 0;
		StartCoroutine(Begin(mTrailTime));
	}

	private IEnumerator Begin(float trailTime)
	{
		isRunning = true;
		
		// The trail time is still zero during this wait, so no trail shows before the comet starts
		// moving.
		yield return new WaitForSeconds(0.5f);
		
		trailRenderer.time = trailTime;
		trailRenderer.enabled = true;

		while (enabled) 
		{
			//step
			if (mIndex >= 4)
			{
				mIndex = 0;
			}

			int next = mIndex + 1;
			if (next >= 4)
			{
				next = 0;
			}

			Vector3 factorPos = vertices[next] - vertices[mIndex];
			// Moves at 80 units per second. Example: a 220-unit edge takes 2.75 s, then 0.1 s more
			// before the next corner.
			float stepDuration = factorPos.magnitude / 80f;

			TweenPosition tweenPosition = TweenPosition.Begin(gameObject, stepDuration, vertices[next]);
			tweenPosition.method = UITweener.Method.EaseIn;

			yield return new WaitForSeconds(stepDuration + 0.1f);

			mIndex++;
		}
	}

	public void OnDestroy()
	{
		vertices = null;

			// Unsubscribes from the parent's UIButtonScale that Awake subscribed to.
			UIButtonScale buttonScale = transform.parent.GetComponent<UIButtonScale>();
			if (buttonScale != null)
			{
				buttonScale.onScale -= onButtonScale;
			}
	}

	public void OnDisable()
	{
		isRunning = false;
		trailRenderer.time = 0;
	}
}
