/*
 * Tweened top banner used through a static instance. Notice sets the text for the type and shows
 * the panel; once the forward tween finishes, a coroutine hides it after five seconds. A finished
 * backward tween deactivates the object, and a click hides it and opens the mail box for Mail.
 */
using UnityEngine;
using System;
using System.Collections;

public class TopRecommender : TweenPanel {

	public GameObject panel;
	public UILabel    notice;
	
	/// <summary>
	/// Notice does nothing while this is null, before Awake or after destroy.
	/// </summary>
	private static TopRecommender instance = null;
	private static Type type;
	
	public enum Type 
	{
		Mail,
	}
	
	protected override void Awake()
	{
		base.Awake();
		instance = this;
		UIEventListener.Get(panel).onClick += OnClicked;
	}
	
	protected void OnDestroy()
	{
		instance = null;
	}
	
	public static void Notice(Type t) 
	{
		if(instance != null) 
		{
			type = t;
			switch(type)
			{
				case Type.Mail:
					instance.notice.text = TextPool.Get(737);
					break;
			}
			instance.Show(true);
			instance.panel.SetActive(true);
		}
	}
	
	protected override void OnFinished(UITweener tweener)
	{
		tween.onFinished -= OnFinished;
		if(!tween.isForward) {
			gameObject.SetActive(false);
		} else {
			StartCoroutine(DelayHide(5.0f));
		}
	}
	
	private IEnumerator DelayHide(float delay)
	{
		yield return new WaitForSeconds(delay);
		Show(false);
	}
	
	private void OnClicked(GameObject go)
	{
		Show(false);
		switch(type)
		{
			case Type.Mail:
				WindowMgr.LoadWindow("MailBoxWindow");
				break;
		}
	}
}
