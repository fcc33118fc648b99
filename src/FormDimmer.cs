/*
 * Manages one shared dim panel, the first child of this object, with a static reference count.
 * Show activates the panel on the first reference and Hide deactivates it when the count reaches
 * zero. Clicks on the panel raise BackgroundClicked. Both calls do nothing while no instance
 * exists.
 */
using System;
using UnityEngine;

public class FormDimmer : MonoBehaviour
{
	private static FormDimmer instance;
	private static int referCount;
	public static event Action BackgroundClicked;
	
	private GameObject panel;
	
	public void Awake()
	{
		instance = this;
		// Awake and OnDestroy both reset the count, so references from a previous instance are not
		// carried over.
		referCount = 0;
		panel = transform.GetChild(0).gameObject;
		panel.SetActive(false);
		UIEventListener.Get(panel).onClick += OnBackgroundClicked;
	}
	
	public void OnDestroy()
	{
		instance = null;
		referCount = 0;
	}
	
	public static void Show()
	{
		if (instance!=null)
		{
			// Example: two forms enabled gives a count of 2. The first Hide drops it to 1 and the
			// panel stays; the second drops it to 0 and hides the panel.
			if (++referCount == 1)
			{
				instance.panel.SetActive(true);				
			}			
		}
	}
	
	public static void Hide()
	{
		if (instance!=null)
		{
			if (--referCount <= 0)
			{
				// Clamps, so extra Hide calls never leave a negative count.
				referCount = 0;
				instance.panel.SetActive(false);
			}		
		}
	}
	
	private void OnBackgroundClicked(GameObject go)
	{
		if ( BackgroundClicked != null )
		{
			BackgroundClicked();
		}
	}
}
