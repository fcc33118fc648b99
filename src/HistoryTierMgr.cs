/*
 * Configures the list that shows season history rows and saves its setup. marshal stores the grid
 * and both prefabs in a ResourceHolder and writes five settings to the stream. unmarshal reads
 * those settings back and restores the references.
 */
using System;
using com.syvanex.io;

public class HistoryTierMgr : ListComponent<HistoryTierItemData>, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
    new public const int MarshalId = 38;

    #region IMarshalable Members
    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder sh = GetComponent<ResourceHolder>();
        if (sh == null)
            sh = gameObject.AddComponent<ResourceHolder>();
        
        sh.holdedResource = new UnityEngine.Object[3];
        sh.holdedResource[0] = grid;
        sh.holdedResource[1] = listItemPrefab;
        sh.holdedResource[2] = highlightPrefab;

        // This order must match the reads in unmarshal: an int, three bools, then the animation
        // type as an int.
        os.marshal(loadThreshold).marshal(useSpawner).marshal(showDimmerWhileLoading).marshal(autoSelectFirst).marshal((int)animType);

        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        // Stream values are read before the holder check, so they are consumed even when no
        // ResourceHolder exists.
        loadThreshold = os.unmarshal_int();
        useSpawner = os.unmarshal_boolean();
        showDimmerWhileLoading = os.unmarshal_boolean();
        autoSelectFirst = os.unmarshal_boolean();
        animType = (UIGrid.AnimationType)os.unmarshal_int();

        ResourceHolder sh = GetComponent<ResourceHolder>();
        if (sh == null)
            return os;

        grid = (UIGrid)sh.holdedResource[0];
        listItemPrefab = (UnityEngine.GameObject)sh.holdedResource[1];
        highlightPrefab = (UnityEngine.GameObject)sh.holdedResource[2];
        return os;
    }
    #endregion
}
