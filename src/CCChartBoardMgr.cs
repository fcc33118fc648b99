/*
 * Board list for the chart dialog. To ListComponent it adds only the saving and restoring of its
 * list settings. marshal writes loadThreshold, three flags and animType as an int into the stream,
 * and puts the grid and the two prefabs into ResourceHolder slots. unmarshal reads them back in
 * the same order.
 */
using System;
using UnityEngine;
using com.syvanex.io;
using com.syvanex.data;

public class CCChartBoardMgr : ListComponent<CCBoard>, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
    public const int MarshalId = 31;

    #region IMarshalableBehavior implementation
    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder loader = GetComponent<ResourceHolder>();
        if (loader == null) loader = gameObject.AddComponent<ResourceHolder>();
        loader.holdedResource =  new UnityEngine.Object[3];
        loader.holdedResource[0] = grid;
        loader.holdedResource[1] = listItemPrefab;
        loader.holdedResource[2] = highlightPrefab;

        // The order int, bool, bool, bool, int must match the reads in unmarshal.
        os.marshal(loadThreshold)
            .marshal(useSpawner)
            .marshal(showDimmerWhileLoading)
            .marshal(autoSelectFirst)
            .marshal((int)animType);

        return os;
    }

    /// <summary>
    /// The stream values are read before the ResourceHolder check. So the stream always moves past
    /// them, even when there is no holder and the references stay unchanged.
    /// </summary>
    public OctetsStream unmarshal(OctetsStream os)
    {
        loadThreshold = os.unmarshal_int();
        useSpawner = os.unmarshal_boolean();
        showDimmerWhileLoading = os.unmarshal_boolean();
        autoSelectFirst = os.unmarshal_boolean();
        animType = (UIGrid.AnimationType)os.unmarshal_int();

        ResourceHolder loader = GetComponent<ResourceHolder>();
        if(loader == null)
            return os;

        grid = (UIGrid)loader.holdedResource[0];
        listItemPrefab = (GameObject)loader.holdedResource[1];
        highlightPrefab = (GameObject)loader.holdedResource[2];
            
        return os;
    }
    #endregion
}
