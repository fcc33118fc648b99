/*
 * Slides filter panels in and out with a TweenTransform and keeps a static list of the panels
 * currently shown. Show turns on only the controls bound to the requested filter, hides every
 * other listed panel, and plays the tween forward. Hide plays it backward, and once it finishes
 * HideFinished deactivates the panel and drops it from the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FilterPanel : MonoBehaviour
{
	/// <summary>
	/// Holds panels in the order they were shown; a panel joins in Show and leaves only when its
	/// hide tween finishes.
	/// </summary>
	public static readonly List<FilterPanel> panels = new List<FilterPanel>();
	
	public FilterControl[] controls;
	
	private TweenTransform tweenTransform;
	
	public static FilterPanel Active
	{
		get
		{
			// The first listed panel counts as active, or null when none is shown.
			return panels.Count > 0 ? panels[0] : null;
		}
	}
	
	public static bool IsVisible
	{
		get
		{
			return Active != null && Active.gameObject.activeSelf;
		}
	}
	
	public void Awake()
	{
		tweenTransform = gameObject.GetComponent<TweenTransform>();
		// Every panel starts inactive and becomes visible only through Show.
		NGUITools.SetActive(gameObject, false);
	}
	
	public void Show(Filter filter)
	{
		FilterControl active = null;
		
		for (int i = 0; i < controls.Length; i++)
		{
			// Each control whose filter does not match is deactivated, so at most the matching
			// ones stay on.
			bool isActive = filter == controls[i].filter;
			controls[i].gameObject.SetActive(isActive);
			if (isActive)
			{
				active = controls[i];
			}
		}
		if (active == null)
		{
			// With no matching control the panel is neither shown nor listed, but the controls
			// have already been switched off above.
			return;
		}
		
		for (int i = 0; i < panels.Count; i++)
		{
			if (panels[i] != this)
			{
				panels[i].Hide();
			}
		}
		
		NGUITools.SetActive(gameObject, true);
		// Removing the hide callback first stops a still-running hide tween from deactivating the
		// panel just after it reappears.
		tweenTransform.onFinished -= HideFinished;
		tweenTransform.Play(true);
		// The IndexOf check keeps a panel from being listed twice when Show is called again while
		// it is visible.
		if (panels.IndexOf(this) == -1)
		{
			panels.Add(this);
		}
	}
	
	public void Hide()
	{
		if (tweenTransform != null)
		{
			tweenTransform.Play(false);
			// Deactivation is deferred to HideFinished, so the panel stays in the list and active
			// until the reverse tween ends.
			tweenTransform.onFinished += HideFinished;
		}
	}
	
	public static void HideAll(bool force)
	{
		for (int i = 0; i < panels.Count; i++)
		{
			FilterPanel panel = panels[i];
			panel.Hide();

			// A forced hide also switches every control off immediately instead of waiting for the
			// tween.
			if (force)
			{
				for (int j = 0; j < panel.controls.Length; j++)
				{
					panel.controls[j].gameObject.SetActive(false);
				}
			}
		}
	}
	
	private void HideFinished(UITweener tweener)
	{
		NGUITools.SetActive(gameObject, false);
		tweenTransform.onFinished -= HideFinished;
		if (panels.IndexOf(this) != -1)
		{
			panels.Remove(this);
		}
	}
}
