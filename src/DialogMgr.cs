/*
 * Indexes all child dialogs by name and shows at most one at a time, with a queue of dialogs
 * waiting their turn. queueDialog shows a dialog at once when none is active and AutoQueuePop is
 * on; otherwise it queues the dialog, at the front if priority is set. Load shows a dialog
 * immediately. Hide closes the active dialog through UIWindow; when the hide animation ends,
 * onDialogHide deactivates it and pops the next queued dialog. Blocking turns away new requests,
 * and Release empties the name map.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogMgr : MonoBehaviour {
	private static readonly Dictionary<string, Dialog> dialogMap = new Dictionary<string, Dialog> ();

    public static event System.Action dialogClosed;

	public static bool Blocking {
		get;
		set;
	}

	public static void Release () {
		dialogMap.Clear ();
	}

	public void Awake () {
		DialogMgr.Blocking = false;
        
        // The true argument includes inactive children.
        Dialog[] list = gameObject.GetComponentsInChildren<Dialog>(true);
        foreach (Dialog dlg in list)
        {
            // Keyed by GameObject name, so when names repeat the last dialog found wins.
            dialogMap[dlg.name] = dlg;
        }
	}

	public void Start () {
		gameObject.AddComponent<PromptMgr> ();
	}

	private static Dialog activeDialog;

	public static Dialog currentDialog {
		get {
			return activeDialog;
		}
	}

	/// <summary>
	/// Returns null if blocking or the name is unknown. If the same name is already showing,
	/// returns the active dialog unchanged. Otherwise returns the dialog, whether it was shown or
	/// queued.
	/// </summary>
	public static Dialog queueDialog (string dialogName, bool priority = false) {
		if (Blocking) {
			return null;
		}

		if (activeDialog != null && activeDialog.name.Equals(dialogName)) {
			return activeDialog;
		}

		Dialog dialog;
		if (!dialogMap.TryGetValue(dialogName, out dialog) || dialog == null) {
			return null;
		}

		if (activeDialog == null && AutoQueuePop) {
			UIPanel p = dialog.GetComponent<UIPanel> ();
			UIWindow.Show (p);
			activeDialog = dialog;
			if (ChatContainer.instance != null){ 
				ChatContainer.instance.ForceHide ();
			}
		} else if (priority) {
			queuedDialogs.AddFirst (dialog);
		} else {
			queuedDialogs.AddLast (dialog);
		}

        return dialog;
	}

    /// <summary>
    /// Same as the string overload but takes the instance: it has no priority, returns nothing and
    /// skips the map lookup.
    /// </summary>
    public static void queueDialog(Dialog dialog)
    {
        if (Blocking)
        {
            return;
        }

        if (activeDialog == dialog)
        {
            return;
        }

        if (activeDialog == null && AutoQueuePop)
        {
            UIPanel p = dialog.GetComponent<UIPanel>();
            UIWindow.Show(p);
            activeDialog = dialog;
            if (ChatContainer.instance != null)
            {
                ChatContainer.instance.ForceHide();
            }
        }
        else
        {
            queuedDialogs.AddLast(dialog);
        }
    }

	public static Dialog Get (string dialogName) {
		Dialog dialog;
		if (!dialogMap.TryGetValue(dialogName, out dialog) || dialog == null) {
			return null;
		}
		
		return dialog;
	}

    /// <summary>
    /// force lets Load bypass Blocking. Unlike queueDialog, it shows the dialog even while another
    /// is active and makes it the active one.
    /// </summary>
    public static Dialog Load (string dialogName, bool force = false) {
		if (Blocking && !force) {
			return null;
		}

		if (activeDialog != null && activeDialog.name.Equals (dialogName)) {
			return activeDialog;
		}

		Dialog dialog;
		if (!dialogMap.TryGetValue (dialogName, out dialog) || dialog == null) {
			return null;
		}

		UIPanel p = dialog.GetComponent<UIPanel> ();
		UIWindow.Show (p);
		activeDialog = dialog;
		if (ChatContainer.instance != null){ 
			ChatContainer.instance.ForceHide ();
		}
		return dialog;
	}

    public static void Load(Dialog dialog)
    {
        if (Blocking)
        {
            return;
        }

        if (activeDialog == dialog)
        {
            return;
        }

        UIPanel p = dialog.GetComponent<UIPanel>();
        UIWindow.Show(p);
        activeDialog = dialog;
        if (ChatContainer.instance != null)
        {
            ChatContainer.instance.ForceHide();
        }
    }

	/// <summary>
	/// Returns early if no dialog is active or a different dialog is passed; null means the active
	/// one.
	/// </summary>
	public static void Hide (Dialog dialog = null, bool force = false) {
		if (dialog != null && activeDialog != dialog || activeDialog == null) {
			return;
		}

		// A QueuedDialog can show more: with an empty queue, a successful PopNext re-renders it
		// and it stays open. With others queued, it re-renders only if it is itself first in the
		// queue, and closing still goes ahead.
		QueuedDialog qdlg = activeDialog as QueuedDialog;
		if (null != qdlg) {
			if (queuedDialogs.Count > 0) {
				if (qdlg.PopNext () && queuedDialogs.First.Value == qdlg) {
					qdlg.StartCoroutine (qdlg.Render ());
				}
			} else if (qdlg.PopNext ()) {
				qdlg.StartCoroutine (qdlg.Render ());
				return;
			}
		}

		// The handler runs after the close animation and unsubscribes itself.
		UIWindow.onAnimationHide += onDialogHide;
		UIWindow.Close (false);
		activeDialog = null;
	}

	/// <summary>
	/// True while a dialog is shown or any are queued; IsEmpty is the opposite.
	/// </summary>
	public static bool isShow() {
		return activeDialog != null || queuedDialogs.Count > 0;
	}

	/// <summary>
	/// Unlike Hide(Dialog), this overload goes ahead even when no dialog is active, and only it
	/// raises dialogClosed.
	/// </summary>
	public static void Hide (string dialogName) {
		if (activeDialog != null && !dialogName.Equals(activeDialog.name)) {
			return;
		}

		QueuedDialog qdlg = activeDialog as QueuedDialog;
		if (null != qdlg) {
			if (queuedDialogs.Count > 0) {
				if (qdlg.PopNext () && queuedDialogs.First.Value == qdlg) {
					qdlg.StartCoroutine (qdlg.Render ());
				}
			} else if (qdlg.PopNext ()) {
				qdlg.StartCoroutine (qdlg.Render ());
				return;
			}
		}

		UIWindow.onAnimationHide += onDialogHide;
		UIWindow.Close (false);
		activeDialog = null;

        if (dialogClosed != null)
        {
            dialogClosed();
        }
	}

	public static void ClearQueue() {
		queuedDialogs.Clear ();
	}

	public static void HideAndClear(Dialog dlg) {
		queuedDialogs.Clear ();
		Hide (dlg);
	}

	private static bool autoQueuePop = true;

	/// <summary>
	/// Turning it back on pops a waiting dialog right away if none is active; while it is off,
	/// hides leave the queue untouched.
	/// </summary>
	public static bool AutoQueuePop {
		get {
			return autoQueuePop;
		}

		set {
			autoQueuePop = value;
			if (autoQueuePop) {
				if (activeDialog == null) {
					PopDialog ();
				}
			}
		}
	}
	
	private static readonly LinkedList<Dialog> queuedDialogs = new LinkedList<Dialog> ();

	public static bool IsEmpty {
		get {
			return activeDialog == null && !(queuedDialogs.Count > 0);
		}
	}

	/// <summary>
	/// Runs once per hide animation: it deactivates the hidden object before the next dialog loads.
	/// </summary>
	private static void onDialogHide (GameObject dlgObj) {
		UIWindow.onAnimationHide -= onDialogHide;
		NGUITools.SetActive (dlgObj.gameObject, false);
		if (AutoQueuePop) {
			PopDialog ();
		}
	}

	/// <summary>
	/// Drops null or destroyed entries and loads the first live one; an empty queue does nothing.
	/// </summary>
	private static void PopDialog () {
		while (queuedDialogs.Count > 0) {
			Dialog dialog = queuedDialogs.First.Value;
			queuedDialogs.RemoveFirst ();
			if (dialog == null) {
				continue;
			}
			
			Load (dialog);
			return;
		}
	}
}
