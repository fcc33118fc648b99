/*
 * Shows the action panel for one part slot on a gun. Destroy, extract and quick-combine clicks
 * each open a confirmation dialog, and its OK action sends the matching request to the game
 * server. gunId and partPos are read when a button is clicked, not when Start runs. marshal and
 * unmarshal move the five widget references through a ResourceHolder component in a fixed order,
 * so the two lists must stay in step.
 */
using UnityEngine;
using com.syvanex.io;
using com.syvanex.equip;


public class PartDialog : Dialog, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126
{
    public UILabel partTipLabel;
    public UIEventListener partTipDestroyBtn;
    public UIEventListener partTipRemoveBtn;
    public UIEventListener partTipCombineBtn;
    public UIEventListener partTipCloseBtn;

    /// <summary>
    /// Not shown in the inspector; every request built below reads it at click time.
    /// </summary>
    [HideInInspector]
    public int gunId;
    [HideInInspector]
    public int partPos;

    public void Start()
    {
        partTipDestroyBtn.onClick += delegate { 
            // The confirmation dialog is queued, not shown directly. This panel is hidden only
            // when a dialog was obtained, so a null result leaves the panel open.
            PartConfirmDialog dialog = DialogMgr.queueDialog("PartConfirmDialog", false) as PartConfirmDialog;
            if (dialog != null)
            {
                DialogMgr.Hide(this);
                dialog.confirmTipLabel.text = TextPool.Get(840);
                dialog.confirmTipOkAction = delegate {
                    // partPos is narrowed to a byte for the destroy and extract requests, so it
                    // must fit in 0 to 255 there; the combine request takes it as an int.
                    GsServer.Instance.Send(new CsDestroyPart(gunId, (byte)partPos));
                };
            }
        };
        partTipRemoveBtn.onClick += delegate {
		    // Extraction needs at least 50 gems. With fewer, a notice is shown and no dialog
		    // opens. The same 50 is passed into the confirmation text.
		    if (UserManager.GetGem() < 50)
		    {
			    Callboard.Show(30);
			    return;
		    }
            PartConfirmDialog dialog = DialogMgr.queueDialog("PartConfirmDialog", false) as PartConfirmDialog;
            if (dialog != null)
            {
                DialogMgr.Hide(this);
                dialog.confirmTipLabel.text = TextPool.Get(841, 50);
                dialog.confirmTipOkAction = delegate
                {
                    GsServer.Instance.Send(new CsExtractPart(gunId, (byte)partPos));
                };
            }
        };
        partTipCombineBtn.onClick += delegate
        {
            // A null result means the combine is allowed; any other value is the message to show.
            string err = PartWindow.CanQuickCombinePart(gunId, partPos);
            if (err == null)
            {
                PartConfirmDialog dialog = DialogMgr.queueDialog("PartConfirmDialog", false) as PartConfirmDialog;
                if (dialog != null)
                {
                    DialogMgr.Hide(this);
                    dialog.confirmTipLabel.text = TextPool.Get(850);
                    dialog.confirmTipOkAction = delegate
                    {
                        // Checked again when OK is pressed, because the state may have changed
                        // between opening the confirmation and pressing OK.
                        err = PartWindow.CanQuickCombinePart(gunId, partPos);
                        if (err == null)
                            GsServer.Instance.Send(new CsQuickCombinePart(gunId, partPos));
                        else
                            Callboard.Show(err);
                    };
                }
            }
            else Callboard.Show(err);
        };
        // When the combine button is released, its look and enabled state are recomputed from the
        // current combine check.
        partTipCombineBtn.onPress += delegate(GameObject go, bool isPressed)
        {
            if (!isPressed)
                RefreshButton();
        };
        partTipCloseBtn.onClick += delegate {
            DialogMgr.Hide(this);
        };
    }

    public void RefreshButton()
    {
        // Example: a non-null message from the check turns the sprite and label gray and sets the
        // listener's enabled flag to false.
        bool combinePossible = PartWindow.CanQuickCombinePart(gunId, partPos) == null;
        partTipCombineBtn.gameObject.GetComponentInChildren<UISprite>().color = combinePossible ? Color.white : Color.gray;
        partTipCombineBtn.gameObject.GetComponentInChildren<UILabel>().color = combinePossible ? Color.white : Color.gray;
        partTipCombineBtn.enabled = combinePossible;
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    public OctetsStream marshal(OctetsStream os)
    {
        // Reuses an existing ResourceHolder or adds one, and replaces its array each time. Nothing
        // is written to the stream, which is returned unchanged.
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();
        int i = 0;
        // Must equal the number of assignments below; unmarshal reads the same five slots in the
        // same order.
        int nSize = 5;
        holder.holdedResource = new UnityEngine.Object[nSize];
        holder.holdedResource[i++] = partTipLabel;
        holder.holdedResource[i++] = partTipDestroyBtn;
        holder.holdedResource[i++] = partTipRemoveBtn;
        holder.holdedResource[i++] = partTipCombineBtn;
        holder.holdedResource[i++] = partTipCloseBtn;
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        // Without a holder there is nothing to restore, so the fields keep their current values.
        if (holder == null) return os;
        int i = 0;
        partTipLabel = (UILabel)holder.holdedResource[i++];
        partTipDestroyBtn = (UIEventListener)holder.holdedResource[i++];
        partTipRemoveBtn = (UIEventListener)holder.holdedResource[i++];
        partTipCombineBtn = (UIEventListener)holder.holdedResource[i++];
        partTipCloseBtn = (UIEventListener)holder.holdedResource[i++];
        return os;
    }

    /// <summary>
    /// Hides the base MarshalId with this class's own identifier.
    /// </summary>
    public new const int MarshalId = 43;
}
