/*
 * A form that hides itself through FormMgr when its close object is clicked.
 */
using UnityEngine;

public class CloseForm : FForm 
{
	public GameObject close;
	
	// Use this for initialization
	public override void Awake () 
	{
		// Runs first so the loader exists before anything else.
		base.Awake();
		UIEventListener.Get (close).onClick += OnClose;
	}
	
	protected virtual void OnClose( GameObject go )
	{
		FormMgr.Hide(this);
	}
}
