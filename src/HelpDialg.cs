/*
 * Hides this help dialog when its close object is clicked.
 */
using UnityEngine;

public class HelpDialg : Dialog
{
	public GameObject close;

	public override void Awake()
	{
		UIEventListener.Get(close).onClick += OnClose;
	}

	void OnClose(GameObject go)
	{
		DialogMgr.Hide(this, false);
	}
}
