/*
 * Provides a list item that shows a filter mode's name. marshal stores the Name label reference in
 * a one-slot ResourceHolder array and adds a holder if none exists. unmarshal reads it back from
 * the same slot. Neither method writes to or reads from the stream. Without a holder, unmarshal
 * returns and leaves Name unchanged.
 */
using System.Collections;
using com.syvanex.io;

public class FilterModeItem : BaseListItem<com.syvanex.data.FilterMode>,
                          IMarshalableBehavior,
						  IMarshalableBehaviorPrev1219,
						  IMarshalableBehaviorPrev0126
{
	public new const int MarshalId = 60;
	
	public UILabel Name;
	
	protected override IEnumerator RenderTask()
    {
		Name.text=data.name;
        yield break;
    }
	
	public OctetsStream marshal(OctetsStream os)
    {
        int index;
        ResourceHolder holder = this.GetComponent<ResourceHolder>();
        if (holder == null) holder = this.gameObject.AddComponent<ResourceHolder>();

        index = 0;

        const int size = 1;
        holder.holdedResource = new UnityEngine.Object[size];

        holder.holdedResource[index++] = Name;

        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        int index;
        ResourceHolder holder = this.GetComponent<ResourceHolder>();

        if (holder == null)
        {
            return os;
        }

        index = 0;

        Name = (UILabel)holder.holdedResource[index++];

        return os;
    }
}
