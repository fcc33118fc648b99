/*
 * Dialog offering either the week card window or the activity packs. OnEnable picks Activity when
 * any week or month card time is positive, and WeekCard otherwise. The chosen type sets the title
 * and content and decides where the go button leads.
 */
using UnityEngine;

public class Remainder : Dialog {
	
	public GameObject close;
	public GameObject goTo;
	public UILabel    title;
	public UILabel    content;
	/// <summary>
	/// Set on every OnEnable before OnDetail reads it.
	/// </summary>
	private Type      type;	
	
	public enum Type 
	{
		WeekCard,
		Activity,
	}
	
	public override void Awake()
	{
		UIEventListener.Get(close).onClick += OnClose;
		UIEventListener.Get(goTo).onClick  += OnDetail;
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		type = Type.WeekCard;
		if(ActivityManager.leftWeekCardATime() > 0 || ActivityManager.leftWeekCardBTime() > 0 || ActivityManager.leftMonthCardTime() > 0) {
			type = Type.Activity;
		}
		switch(type)
		{
			case Type.WeekCard:
				title.text   = TextPool.GetConcept(81);
				content.text = TextPool.Get(20010);
				break;
			case Type.Activity:
				title.text   = TextPool.GetConcept(82);
				content.text = TextPool.Get(20011);
				break;
		}
	}
	
	private void OnClose(GameObject go)
	{
		DialogMgr.Hide(this);
	}
	
	private void OnDetail(GameObject go)
	{
		DialogMgr.Hide(this);
		switch(type)
		{
			case Type.WeekCard:
				WindowMgr.LoadWindow("WeekCardWindow");
				break;
			// The packs panel opens only if the ActivityForm window is found.
			case Type.Activity:
				var w = WindowMgr.GetWindow("ActivityForm") as ActivityForm;
				if(w != null) {
					w.Render(ActivityForm.PanelType.Packs);
					WindowMgr.Show(w, true, false);
				}
				break;
		}
	}
	
}
