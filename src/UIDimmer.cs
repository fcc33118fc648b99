/*
 * The shared dimmer used by Dialog, with a nested show count. Only the first Show stores render
 * state through storer, activates the overlay, sets the waiting indicator and the background, and
 * raises dimmerShow(true). Later Shows only count, so their arguments are ignored. Each Hide
 * decrements the count; at zero it clears the stored state, deactivates the overlay and raises
 * dimmerShow(false).
 */
using UnityEngine;

using System;

public class UIDimmer : BaseDimmer
{
	public static UIDimmer instance;

	public GameObject background;
	public GameObject waiting;
	
	public WindowRenderStorer storer;
	
	[HideInInspector]
	public int showCount = 0;

	public Action backgroundClickedDelegate;
	
	public void Awake()
	{
		instance = this;
		
		// Starts hidden until the first Show.
		NGUITools.SetActive(gameObject, false);
		UIEventListener.Get(background).onClick += onBackgroundClicked;
	}

	private void onBackgroundClicked(GameObject go)
	{
		if (backgroundClickedDelegate != null)
		{
			backgroundClickedDelegate();
		}
	}

	public override bool isShowed
	{
		get { return showCount > 0; }
	}
	
	public void Show(bool showWaiting = false, bool showBackground = true)
	{
		if ( ++showCount > 1 ) 
		{
			return;
		}
		if (storer != null)
		{
			storer.Store();
		}

		if (gameObject != null)
            gameObject.SetActive(true);

		if (waiting != null)
            waiting.SetActive(showWaiting);

		if (background != null)
            background.SetActive(showBackground);

		if (dimmerShow != null)
		{
			dimmerShow(true);
		}
	}

	public void Hide()
	{
		--showCount;
		// The clamp makes extra Hide calls harmless.
		if( showCount <= 0 )
		{
			showCount = 0;
			if (storer != null)
			{
				storer.Clear();
			}
			NGUITools.SetActive(gameObject, false);
			if (dimmerShow != null)
			{
				dimmerShow(false);
			}
		}
	}

	/// <summary>
	/// Example: with a count of 3, this sets 0, then Hide decrements to −1, clamps back to 0 and
	/// hides at once.
	/// </summary>
	public void HideForce()
	{
		showCount = 0;
		Hide();
	}
}
