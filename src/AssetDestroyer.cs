/*
 * When its GameObject is destroyed, this releases the asset named by path through the first owner
 * it finds. It checks, in order, the level, the modal, the dialog, the form and then the window
 * manager.
 */
using UnityEngine;

public class AssetDestroyer : MonoBehaviour 
{
	internal string path;
	public void OnDestroy()
	{
		if(Level.Instance!=null)
		{
			Level.Instance.AssetLoader.Release(path,true);
			return;
		}
		// Once a current modal exists, the search ends here even if its loader is null, so the
		// later managers are not tried.
		if(ModalMgr.currentDialog!=null)
		{
			if(ModalMgr.currentDialog.loader != null)
				ModalMgr.currentDialog.loader.Release(path,true) ;
			return;
		}
		if(DialogMgr.currentDialog!=null)
		{
			if(DialogMgr.currentDialog.loader != null)
				DialogMgr.currentDialog.loader.Release(path,true) ;
			return;
		}
		if(FormMgr.Current!=null)
		{
			if(FormMgr.Current.loader != null)
				FormMgr.Current.loader.Release(path,true) ;
			return;
		}
		
		if(WindowMgr.current!=null)
		{
			if(WindowMgr.current.loader != null)
				WindowMgr.current.loader.Release(path,true) ;
			return;
		}
	}
}
