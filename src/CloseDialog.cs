/*
 * A Dialog that hides itself through DialogMgr when its close object is clicked.
 */
using UnityEngine;

public class CloseDialog : Dialog 
{
	public GameObject close;
	
	public override void Awake()
	{
		UIEventListener.Get (close).onClick += OnClose;
	}
	
	protected virtual void OnClose(GameObject go)
	{
		DialogMgr.Hide (this);
	}
}
