/*
 * A modal overlay with a nested show count. Only the first Show applies its settings. It stores
 * render state through storer, activates the overlay, sets the waiting indicator and the
 * background, and either restores the widgets' original colours or makes them fully transparent.
 * It then raises dimmerShow(true). Each Hide decrements the count; at zero it clears the stored
 * state, deactivates the overlay and raises dimmerShow(false).
 */
using UnityEngine;

using System;

public class ModalDimmer : BaseDimmer
{
	public static ModalDimmer instance { get; private set; }
	
	public GameObject background;
	public GameObject waiting;
	
	public WindowRenderStorer storer;
	
	[HideInInspector]
	public int showCount = 0;
	
	public Action BackgroundClicked;
	
	protected UIWidget[] widgets;
	protected Color[] initColors;
	
	public void Awake()
	{
		instance = this;
		
		// Records the background widgets' colours at startup so Show can restore them after a
		// transparent show.
		widgets = background.GetComponentsInChildren<UIWidget>();
		initColors = new Color[widgets.Length];
		for (int i=0; i<widgets.Length; ++i)
		{
			initColors[i] = widgets[i].color;
		}
		
		// Starts hidden until the first Show.
		NGUITools.SetActive(gameObject, false);
		UIEventListener.Get(background).onClick += OnBackgroundClicked;
	}
	
	private void OnBackgroundClicked(GameObject go)
	{
		if ( BackgroundClicked != null )
			BackgroundClicked();
	}

	public override bool isShowed
	{
		get { return showCount > 0; }
	}
	
	public void Show(bool showWaiting = false, bool showBackground = true, bool bgVisible = true)
	{
		// Nested calls only count, so their arguments are ignored until the count returns to zero.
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
		{
            background.SetActive(showBackground);
			// With bgVisible false the background stays active, so it still receives clicks, but
			// it is drawn fully transparent.
			if (bgVisible)
			{
				for (int i=0; i<widgets.Length; ++i)
				{
					widgets[i].color = initColors[i];
				}
			}
			else
			{
				for (int i=0; i<widgets.Length; ++i)
				{
					widgets[i].color = Colors.FullTransparent;
				}
			}
		}

		if (dimmerShow != null)
		{
			dimmerShow(true);
		}
	}

	public void Hide()
	{
		--showCount;
		// Clamps at zero, so extra Hide calls do no harm; a later Show starts fresh.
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
}
