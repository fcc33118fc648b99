/*
 * Confirms adding part partId to gun gunId, which the opener sets before showing the dialog. OK
 * hides the dialog and then asks PartWindow.CanAddPart: a null result sends the add request to the
 * server, and any other string is shown as a notice. marshal and unmarshal copy the three
 * serialized references into a ResourceHolder component and back in one fixed order; the stream
 * passes through untouched.
 */
using com.syvanex.io;
using UnityEngine;

public class PartAddDialog : Dialog, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126
{
    public const int MarshalId = 42;

    public UILabel addTipLabel;
    public UIEventListener addTipOkBtn;
    public UIEventListener addTipCloseBtn;

	[HideInInspector]
	public int gunId;
	[HideInInspector]
	public int partId;

    public void Start()
    {
        addTipOkBtn.onClick += go =>
        {
            DialogMgr.Hide(this);
            string added = PartWindow.CanAddPart(gunId, partId);
            if (added == null)
            {
                GsServer.Instance.Send(new com.syvanex.equip.CsAddPart(gunId, partId));
            }
            else
            {
                Callboard.Show(added);
            }
        };

        addTipCloseBtn.onClick += go =>
        {
            DialogMgr.Hide(this);
        };
    }

	void OnClose(GameObject go)
	{
		DialogMgr.Hide (this);
	}

#region com.syvanex.io.IMarshalableBehavior实现

    /// <summary>
    /// Slot order and count must match unmarshal exactly, because unmarshal casts each slot by its
    /// position.
    /// </summary>
    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();
        int i = 0;
        int capacity = 3;

        holder.holdedResource = new Object[capacity];
        holder.holdedResource[i++] = addTipLabel;
        holder.holdedResource[i++] = addTipOkBtn;
        holder.holdedResource[i++] = addTipCloseBtn;

        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();

        // Without a holder there is nothing to restore, so the fields keep their current values.
        if (holder == null)
        {
            return os;
        }

        int i = 0;
        addTipLabel = (UILabel)holder.holdedResource[i++];
        addTipOkBtn = (UIEventListener)holder.holdedResource[i++];
        addTipCloseBtn = (UIEventListener)holder.holdedResource[i++];

        return os;
    }

#endregion
}
