/*
 * Turns a press-and-release into a swipe for subclasses. Press records the hit point on press; on
 * release it measures the move along the arrangement's axis and, past a small threshold, passes
 * the signed distance to OnSwipe. Drag only flags that a drag happened during a press. Press(true)
 * must come before Press(false), since the release reads the stored first touch.
 */
using UnityEngine;

public abstract class AbstractCarousel : MonoBehaviour
{
	/// <summary>
	/// Minimum move, in hit-point units, for a release to count as a swipe. Smaller moves are
	/// ignored.
	/// </summary>
	private const float minSwapDistance = 0.003f;
	
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	//Arrangement
	public Arrangement arrangement;
	
	//Touches
	private Vector3 mFirstTouch;
	private bool mPressed;

	protected bool hasDrag;

	public void Press(bool pressed)
	{
		mPressed = pressed;

		if (pressed)
		{
			mFirstTouch = UICamera.lastHit.point;
		}
		else
		{
			Vector3 moveTouch = UICamera.lastHit.point;
			float moveX = moveTouch.x - mFirstTouch.x;
			float moveY = moveTouch.y - mFirstTouch.y;
			// Example: a horizontal carousel pressed at x 0.100 and released at x 0.105 gives move
			// 0.005, which is above 0.003, so OnSwipe(0.005) is called.
			float move = arrangement == Arrangement.Horizontal ? moveX : moveY;

			if (Mathf.Abs(move) > AbstractCarousel.minSwapDistance)
			{
				OnSwipe(move);
				// hasDrag is cleared only here, after a swipe.
				hasDrag = false;
			}
		}
	}

	//拖动回调,不需要传值进来,老方法本身就带入这个两个参数
	public void Drag()
	{
		if (mPressed && NGUITools.GetActive(gameObject))
		{
			hasDrag = true;
		}
	}
	//swiper
	protected abstract void OnSwipe(float swipeVelocity);
}
