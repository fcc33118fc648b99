/*
 * Shows a part tip with a single OK button that hides the dialog. Its label and button references
 * are carried through a ResourceHolder by marshal and unmarshal, in a fixed two-slot order.
 */
using UnityEngine;
using com.syvanex.io;


public class PartInfoDialog : Dialog, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126
{
    public UILabel partTipLabel;
    public UIEventListener partTipOkBtn;

    public void Start()
    {
        partTipOkBtn.onClick += delegate {
            DialogMgr.Hide(this);
        };
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();
        int i = 0;
        // The slot count and order must match the reads in unmarshal.
        int nSize = 2;
        holder.holdedResource = new UnityEngine.Object[nSize];
        holder.holdedResource[i++] = partTipLabel;
        holder.holdedResource[i++] = partTipOkBtn;
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        // Without a holder nothing was stored, so the fields are left as they are.
        if (holder == null) return os;
        int i = 0;
        partTipLabel = (UILabel)holder.holdedResource[i++];
        partTipOkBtn = (UIEventListener)holder.holdedResource[i++];
        return os;
    }

    public new const int MarshalId = 49;
}
