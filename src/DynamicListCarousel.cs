/*
 * A carousel that shows one page at a time with two slot GameObjects that take turns. A swipe
 * slides the shown slot out by one cell and the other slot in, and picks the next index with
 * wrap-around. When the incoming tween finishes, SetActivePosition raises onActivePosition so
 * listeners can render that page into the now-current slot. The indicator follows the item count
 * and the active index. mAppear also serves as the lock that stops a second swipe while one is
 * running.
 */
using UnityEngine;

using System;

public class DynamicListCarousel : AbstractCarousel
{
	public float cellWidth  = 0;
	public float cellHeight = 0;
	
	/// <summary>
	/// −1 means no position is active, so the next SetActivePosition call with any valid index goes
	/// through.
	/// </summary>
	private int mCurrent = -1;
	
	private int mItemCount = 0;
	
	public float duration = 0.5f;

	public GameObject[] items;

	/// <summary>
	/// The index (0 or 1) of the slot currently shown. Every other slot access uses 1 − curSolt.
	/// </summary>
	private int curSolt = 0;

	protected TweenPosition mDisappear;
	protected TweenPosition mAppear;

	/// <summary>
	/// Arguments: the hidden slot, the current slot and the new index.
	/// </summary>
	public event Action<GameObject, GameObject, int> onActivePosition;
	public event Action<GameObject, int> onPreActivate;
	public event Action<GameObject> onItemSelected;
	
	private int nextPosition;

	public Indicator indicator;

	/// <summary>
	/// True from Swipe until TriggerActivePosition clears mAppear.
	/// </summary>
	public bool isTweening
	{
		get
		{
			return mAppear != null;
		}
	}

	public GameObject selectedItem
	{
		get
		{
			return items[curSolt];
		}
	}

	public int activeIndex
	{
		get
		{
			return mCurrent;
		}
	}

	public bool hideInactive = true;

	public void Start()
	{
		// Needs at least two items, and clicks on either slot are forwarded as a selection.
		UIEventListener.Get(items[0]).onClick += SelectedItem;
		UIEventListener.Get(items[1]).onClick += SelectedItem;

		// Slot 0 is shown first, so the spare slot starts hidden.
		items [1].SetActive (false);
	}

	public void SetItemCount( int count )
	{
		mItemCount = count;

		indicator.Render(mItemCount);
	}

	public virtual void OnDisable ()
	{
		if (mAppear != null)
		{
			// Jumps each tween to its end state before destroying it, so slots are not left
			// mid-slide.
			mAppear.Sample(1, true);
			NGUITools.Destroy(mAppear);
			mAppear = null;
		}

		if (mDisappear != null)
		{
			mDisappear.Sample(1, true);
			NGUITools.Destroy(mDisappear);
			mDisappear = null;
		}

		// Resets so that activating the same index after re-enabling still raises the event.
		mCurrent = -1;
	}

	public void SetActivePosition (int position, bool triggerActiveEvent = true )
	{
		/*whenever you wanna do this. you are going to trigger invoke acoreding position
		index must be fit in range... or slide thread can work well
		*/
		if( position > mItemCount - 1 )
			return;	
		if( position < 0 )
			return;	

		// Re-activating the current index does nothing and raises no event.
		if (mCurrent == position)
		{
			return;
		}

		mCurrent = position;

		// The slot not shown. Hiding it drops the outgoing slot once its slide is over.
		GameObject previous = items[1-curSolt];

		if(null != previous)
			NGUITools.SetActive(previous, false);
		
		if (triggerActiveEvent && onActivePosition != null)
		{
			onActivePosition(previous, items[curSolt], mCurrent);
			mDisappear = null;
		}

		// Runs even when the event is suppressed.
		indicator.setCurrentIndicator(position);
	}
	
	public GameObject current
	{
		get
		{
			return items[curSolt];
		}
	}

	protected override void OnSwipe(float swipeVelocity)
	{
		// Positive moves swipe to the next page, negative ones to the previous page.
		if (Mathf.Abs(swipeVelocity) < 0.1f)
		{
			return;
		}

		Swipe(swipeVelocity > 0);
	}

	public void Swipe(bool next = true)
	{
		// Ignored while a slide is running, or when there are 0 or 1 pages.
		if (mAppear != null)
		{
			return;
		}
		if (mItemCount <= 1)
		{
			return;
		}

		int current = mCurrent;

		// Vertical "next" moves the index up and horizontal "next" moves it down, both wrapping.
		// Example: 3 pages, index 0, horizontal next gives −1, which wraps to 2.
		if (arrangement == Arrangement.Vertical)
		{
			if (next)
			{
				current++;
				if (current == mItemCount)
				{
					current = 0;
				}
			}
			else
			{
				current--;
				if (current < 0)
				{
					current = mItemCount -1;
				}
			}
		}
		else
		{
			if (next)
			{
				current -= 1;
				if (current < 0)
				{
					current = mItemCount - 1;
				}
			}
			else
			{
				current += 1;
				if ( current == mItemCount)
				{
					current =0;
				}
			}
		}

		// One cell along the arrangement's axis. Example: horizontal with cellWidth 300 and next
		// gives (−300,0,0), so the incoming slot starts at −300 and slides to 0 while the outgoing
		// slot slides to +300.
		Vector3 deltaPos = new Vector3(arrangement == Arrangement.Horizontal ? cellWidth : 0, arrangement == Arrangement.Vertical ? cellHeight : 0, 0);

		deltaPos = next ? -deltaPos : deltaPos;

		GameObject dis = items[curSolt];

		// Toggles the slot, so the incoming slot becomes current before the tweens start.
		curSolt = curSolt == 1 ? 0 : 1;

		GameObject app = items[curSolt];
		app.transform.localPosition = deltaPos;
		app.gameObject.SetActive(true);

		// Kept for TriggerActivePosition, which applies it when the slide ends.
		nextPosition = current;

		mDisappear = TweenPosition.Begin(dis.gameObject, duration, -deltaPos);
		mDisappear.method = UITweener.Method.Linear;
		
		mAppear = TweenPosition.Begin(app.gameObject, duration, Vector3.zero);
		mAppear.method = UITweener.Method.Linear;

		mAppear.onFinished += TriggerActivePosition;

		// Fires right away, before the slide ends, with the incoming slot and its target index.
		if (onPreActivate != null)
		{
			onPreActivate(items[curSolt], current);
		}
	}

	private void TriggerActivePosition(UITweener position)
	{
		// Activates the new index, fires a click on this object's own UIEventListener if it has
		// one, then drops the tween to unlock swiping.
		SetActivePosition(nextPosition);

		UIEventListener eventListener = GetComponent<UIEventListener>();
		if (eventListener != null)
		{
			eventListener.OnClick();
		}

		NGUITools.Destroy(mAppear);
		mAppear = null;
	}

	private void SelectedItem(GameObject sender)
	{
		if (onItemSelected != null)
		{
			onItemSelected(sender);
		}
	}
}
