/*
 * Base dialog. While a dialog is enabled it holds one reference on the shared UIDimmer, and
 * disabling it releases that reference.
 */
using UnityEngine;

public class Dialog : IToolbar
{
	[HideInInspector]
	public AssetLoader loader;
	
	/// <summary>
	/// Gets an existing AssetLoader or adds one, so loader is non-null afterwards.
	/// </summary>
	protected virtual void InitLoader()
	{
		loader = gameObject.GetComponent<AssetLoader>();
		if (loader == null) loader = gameObject.AddComponent<AssetLoader>();
	}
	
	public void onAction( GameObject sender )
	{
		// Calls a method by name through Invoke. For example, a sender named "Close" calls
		// onClose.
		Invoke("on" + sender.name, 0);
	}
	
	public virtual void onClose()
	{
		DialogMgr.Hide (this);
	}
	
	public virtual void OnEnable()
	{
		UIDimmer dimmer = UIDimmer.instance;
		if (dimmer != null)
		{
			// Shows the dimmer with no waiting indicator and with a background.
			dimmer.Show(false, true);
		}
	}

	public virtual void OnDisable()
	{
		UIDimmer dimmer = UIDimmer.instance;
		if (dimmer != null)
		{
			dimmer.Hide();
		}
	}
}
