/*
 * A row in the chat block list that shows a blocked player's name, VIP level and rank, and raises
 * `RemoveChanged` with its record when the remove button is clicked. Its `marshal`/`unmarshal`
 * pair writes nothing to the stream; instead it stores the four scene references in a
 * `ResourceHolder` array and reads them back by the same fixed indices.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.io;

public class ChatBlackItem : BaseListItem<ChatBlackRecord>, IMarshalableBehavior
{
    public UILabel Name;
    public VipLevel Vip;
    public UILabel Rank;
    public GameObject remove;

    public new const int MarshalId = 7;

    /// <summary>
    /// `ChatBlackMgr` subscribes to this after rendering, so a click with no subscriber does
    /// nothing.
    /// </summary>
    public event System.Action<ChatBlackRecord> RemoveChanged;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(remove).onClick += OnRemoved;
    }

    protected override IEnumerator RenderTask()
    {
        Name.text = data.name;
        Vip.SetLevel(data.vip, false, false);
        Rank.text = "Lv." + data.rank;
        yield break;
    }

    private void OnRemoved(GameObject go)
    {
        if (RemoveChanged != null)
        {
            RemoveChanged(data);
        }
    }

    public new OctetsStream marshal(OctetsStream os)
    {
        var resource = GetComponent<ResourceHolder>();
        if (resource == null)
        {
            resource = gameObject.AddComponent<ResourceHolder>();
        }
        // Index order 0 to 3 here must match the casts in `unmarshal`; reordering either side
        // assigns references to the wrong fields.
        resource.holdedResource = new Object[4];
        resource.holdedResource[0] = Name;
        resource.holdedResource[1] = Vip;
        resource.holdedResource[2] = Rank;
        resource.holdedResource[3] = remove;
        return os;
    }

    public new OctetsStream unmarshal(OctetsStream os)
    {
        var resource = GetComponent<ResourceHolder>();
        if (resource == null)
        {
            // Without a holder there is nothing to restore, and the fields stay as they are.
            return os;
        }
        Name = (UILabel)resource.holdedResource[0];
        Vip = (VipLevel)resource.holdedResource[1];
        Rank = (UILabel)resource.holdedResource[2];
        remove = (GameObject)resource.holdedResource[3];
        return os;
    }
}
