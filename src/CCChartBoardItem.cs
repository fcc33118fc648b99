/*
 * One entry in the chart dialog's board list. It shows the board name and keeps a selected look
 * through a child UIImageButton. Its one label reference is saved to and restored from
 * ResourceHolder slot 0.
 */
using System;
using System.Collections;
using UnityEngine;
using com.syvanex.io;
using com.syvanex.data;

public class CCChartBoardItem : BaseListItem<CCBoard>, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
    public const int MarshalId = 30;

    public UILabel title;

    protected UIImageButton button;

    /// <summary>
    /// Awake needs a UIImageButton somewhere among the children, because SetSelected uses it.
    /// </summary>
    public override void Awake()
    {
        base.Awake();

        button = GetComponentInChildren<UIImageButton>();
        button.openSelect = true;
    }

    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder loader = GetComponent<ResourceHolder>();
        if(loader == null)
            loader = gameObject.AddComponent<ResourceHolder>();

        loader.holdedResource = new UnityEngine.Object[1];
        loader.holdedResource[0] = title;

        return os;
    }

    /// <summary>
    /// CCChartDialog.Select calls this to mark or unmark the entry; isSelected and isPressed always
    /// get the same value.
    /// </summary>
    public void SetSelected(bool select)
    {
        button.isSelected = button.isPressed = select;
    }
    
    public OctetsStream unmarshal(OctetsStream os)
    {        
        ResourceHolder loader = GetComponent<ResourceHolder>();
        if(loader == null)
            return os;
        
        title = (UILabel)loader.holdedResource[0];

        return os;
    }

    /// <summary>
    /// Sets the label from data in one step and yields nothing, so the coroutine ends at once.
    /// </summary>
    protected override IEnumerator RenderTask()
    {
        title.text = data.name;
        yield break;
    }
}
