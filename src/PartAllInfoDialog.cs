/*
 * Lists every part flagged for display each time the dialog is enabled, and clears the list when
 * it is disabled. OnEnable starts Refresh, which waits one frame and then runs
 * PartInfoList.RenderPartList over the ids of all partMap entries whose isShow is 1. marshal and
 * unmarshal carry the list's GameObject and the close button through a ResourceHolder in a fixed
 * order.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.io;
using UnityEngine;

public class PartAllInfoDialog : Dialog, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126
{
    public const int MarshalId = 45;

    public PartInfoList partInfoList;
    public UIEventListener closeBtn;

    #region Unity的builtin事件响应函数

    void Start()
    {
        closeBtn.onClick += go => DialogMgr.Hide(this);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Refresh());
    }
    public override void OnDisable()
    {
        base.OnDisable();
        partInfoList.ClearAllParts();
    }

    #endregion

    public IEnumerator Refresh()
    {
        yield return null;
        yield return StartCoroutine(RefreshPartInfoList());

    }

    #region 渲染相关

    /// <summary>
    /// Contains no yield, so the filtering runs as soon as Refresh calls it, and the enumerator it
    /// returns is the list's own render coroutine; ids follow the map's enumeration order.
    /// </summary>
    private IEnumerator RefreshPartInfoList()
    {
        List<int> humanParts = new List<int>();

        foreach (var p in GameData.instance.partMap)
        {
            if (p.Value.isShow == 1)
            {
                humanParts.Add(p.Key);
            }
        }

        return partInfoList.RenderPartList(humanParts);
    }

    #endregion

    #region com.syvanex.io.IMarshalableBehavior实现

    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();
        int i = 0;
        int capacity = 2;

        holder.holdedResource = new Object[capacity];
        // The list is stored as its GameObject, or as null, and unmarshal turns it back into a
        // PartInfoList through Util.UnmarshalBehaviourAsType.
        holder.holdedResource[i++] = partInfoList != null ? partInfoList.gameObject : null;
        holder.holdedResource[i++] = closeBtn;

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
        var _partInfoList = holder.holdedResource[i++];
        partInfoList = _partInfoList != null ? Util.UnmarshalBehaviourAsType<PartInfoList>(_partInfoList) : null;
        closeBtn = (UIEventListener)holder.holdedResource[i++];

        return os;
    }

    #endregion
}
