/*
 * Dialog whose confirm and close buttons, when assigned, both just hide it.
 */
using UnityEngine;

public class NoticeDialog : Dialog
{
	public GameObject confirm = null;
	public GameObject close = null;
	
	public override void Awake()
	{
		if(confirm != null)
		{
			UIEventListener.Get(confirm).onClick += onClose;
		}
		if(close != null)
		{
			UIEventListener.Get(close).onClick += onClose;
		}
	}
	
	public void onClose(GameObject sender)
	{
		DialogMgr.Hide(this);
	}
}
