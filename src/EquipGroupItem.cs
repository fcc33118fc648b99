/*
 * List item that only copies its data's tab into index; Render does this synchronously and returns
 * no coroutine, so RenderTask has nothing to do.
 */
using System.Collections;
using UnityEngine;

using com.syvanex.data;

public class EquipGroupItem : BaseListItem<EquiplistItemData>
{
    [HideInInspector]
    public int index;

    public override void ForceRender()
    {
        index = data.tab;
    }

    public override Coroutine Render(MonoBehaviour coMgr)
    {
        ForceRender();
        return null;
    }

    protected override sealed IEnumerator RenderTask()
    {
        yield break;
    }
}
