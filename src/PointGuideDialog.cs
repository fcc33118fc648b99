/*
 * Dialog with three buttons wired in Awake: close only hides it, while the slot and gacha buttons
 * hide and clear it before opening the slot form or the gacha window.
 */
using UnityEngine;

public class PointGuideDialog : Dialog
{
	public GameObject close;
	public GameObject slot;
	public GameObject gacha;
	public UILabel title;
	public UILabel slotNote;
	public UILabel gachaNote;
	
	public override void Awake()
	{
		UIEventListener.Get(close).onClick += this.OnClose;
		UIEventListener.Get(slot).onClick += this.OnSlot;
		UIEventListener.Get(gacha).onClick += this.OnGacha;

		// Label texts come from TextPool by fixed ids each time Awake runs.
		title.text = TextPool.Get(652);
		slotNote.text = TextPool.Get(653);
		gachaNote.text = TextPool.Get(654);
	}
	
	void OnClose(GameObject go)
	{
		DialogMgr.Hide(this);
	}
	
	void OnSlot(GameObject go)
	{
		DialogMgr.HideAndClear(this);
		FormMgr.Load("SlotForm");
	}
	
	void OnGacha(GameObject go)
	{
		DialogMgr.HideAndClear(this);
		WindowMgr.LoadWindow("GachaWindow");
	}
}
