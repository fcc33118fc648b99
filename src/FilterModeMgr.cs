/*
 * Saves and restores the list manager's setup. Three object references go into ResourceHolder
 * slots 0 to 2, in order. The scalar settings go into the stream as an int, three bools and the
 * animation type cast to int. unmarshal must read these in exactly the same order and types, or
 * every later field is misread. With no holder, unmarshal returns without touching the stream or
 * the fields. Adding a field means changing both methods and the slot count together.
 */
using com.syvanex.io;

public class FilterModeMgr : ListComponent<com.syvanex.data.FilterMode>,
							IMarshalableBehavior,
							IMarshalableBehaviorPrev1219,
							IMarshalableBehaviorPrev0126
{
    public new const int MarshalId = 61;

    public OctetsStream marshal(OctetsStream os)
    {
        int index;
        ResourceHolder holder = this.GetComponent<ResourceHolder>();
        if (holder == null) holder = this.gameObject.AddComponent<ResourceHolder>();

        index = 0;

        const int size = 3;
        holder.holdedResource = new UnityEngine.Object[size];

        holder.holdedResource[index++] = grid;
        holder.holdedResource[index++] = listItemPrefab;
        holder.holdedResource[index++] = highlightPrefab;
        os.marshal(loadThreshold);
        os.marshal(useSpawner);
        os.marshal(showDimmerWhileLoading);
        os.marshal(autoSelectFirst);
        os.marshal((int)animType);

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

        grid = (UIGrid)holder.holdedResource[index++];
        listItemPrefab = (UnityEngine.GameObject)holder.holdedResource[index++];
        highlightPrefab = (UnityEngine.GameObject)holder.holdedResource[index++];
        loadThreshold = os.unmarshal_int();
        useSpawner = os.unmarshal_boolean();
        showDimmerWhileLoading = os.unmarshal_boolean();
        autoSelectFirst = os.unmarshal_boolean();
        animType = (UIGrid.AnimationType)os.unmarshal_int();

        return os;
    }
}
