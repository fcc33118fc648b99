/*
 * Base for detail views that hold one data value of type T and render it in a coroutine. The data
 * property and SetDataSource write the same field. GetLoader finds an asset loader by checking, in
 * order, the active window, the active form and the active modal dialog. If none of these is
 * active, it gets or adds a loader on this object.
 */
using UnityEngine;
using System.Collections;

public abstract class DetailComponent<T> : IToolbar
{	
	private T mData;
	
	[HideInInspector]
	public T data
	{
		get
		{
			return mData;
		}
		set
		{
			mData = value;
		}
	}
	
	public virtual void SetDataSource (T dataSource)
	{
		mData = dataSource;
	}
	
	public abstract IEnumerator Render();

	public AssetLoader GetLoader()
	{
		// Each candidate counts only when it exists and is active in the hierarchy. The first
		// match wins.
		if (WindowMgr.current != null && WindowMgr.current.gameObject.activeInHierarchy) 
		{
			return WindowMgr.current.loader;
		}
		else if (FormMgr.Current != null && FormMgr.Current.gameObject.activeInHierarchy)
		{
			return FormMgr.Current.loader;
		}
		else if (ModalMgr.currentDialog != null && ModalMgr.currentDialog.gameObject.activeInHierarchy)
		{
			return ModalMgr.currentDialog.loader;
		}
		else
		{
			// Fallback: reuses an existing loader on this object, or adds one.
			AssetLoader loader = gameObject.GetComponent<AssetLoader>();
			if (loader == null) loader = gameObject.AddComponent<AssetLoader>();
			return loader;
		}
	}
}
