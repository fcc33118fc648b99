/*
 * Asks the player to confirm an action that the opener supplies as confirmTipOkAction. OK hides
 * the dialog and then runs the action if one is set; cancel only hides. marshal and unmarshal copy
 * the label and both buttons into a ResourceHolder and back in one fixed order.
 */
using com.syvanex.io;
using UnityEngine;

public class PartConfirmDialog : Dialog, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126
{
    public const int MarshalId = 44;

    public UILabel confirmTipLabel;
    public UIEventListener confirmTipOkBtn;
    public UIEventListener confirmTipCancelBtn;

    /// <summary>
    /// Assigned by the opener for each showing; nothing here clears it after it runs, and a null
    /// value makes OK only hide the dialog.
    /// </summary>
    internal ConfirmOkAction confirmTipOkAction;

    internal delegate void ConfirmOkAction();

    public void Start()
    {
        confirmTipOkBtn.onClick += go => {
        	DialogMgr.Hide(this); 
			if (confirmTipOkAction != null)
			{
				confirmTipOkAction();
			}
		};

        confirmTipCancelBtn.onClick += go => DialogMgr.Hide(this);
    }

	void OnClose(GameObject go)
	{
		DialogMgr.Hide (this);
	}

    #region com.syvanex.io.IMarshalableBehavior实现

    /// <summary>
    /// The three slots must stay in the same order and number as the casts in unmarshal.
    /// </summary>
    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();
        int i = 0;
        int capacity = 3;

        holder.holdedResource = new Object[capacity];
        holder.holdedResource[i++] = confirmTipLabel;
        holder.holdedResource[i++] = confirmTipOkBtn;
        holder.holdedResource[i++] = confirmTipCancelBtn;

        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();

        if (holder == null)
        {
            return os;
        }

        int i = 0;
        confirmTipLabel = (UILabel)holder.holdedResource[i++];
        confirmTipOkBtn = (UIEventListener)holder.holdedResource[i++];
        confirmTipCancelBtn = (UIEventListener)holder.holdedResource[i++];

        return os;
    }

    #endregion
}
