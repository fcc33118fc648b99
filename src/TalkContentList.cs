using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scrolling list of chat lines that keeps at most maxCount rows, reusing the oldest when full
/// (as ChatContentList does for native messages).
/// </summary>
public class TalkContentList : MonoBehaviour
{
    UIDraggablePanel dragpanel;
    UIPanel panel;

    Vector3 curPos;

    public GameObject itemPrefab;
    public int maxCount;
    public float marginY = 0.0f;

    public int count = 0;

    public void Awake()
    {
        dragpanel = GetComponent<UIDraggablePanel>();
        panel = GetComponent<UIPanel>();

        // curPos starts at the clip area's top-left; each row is placed below the last.
        curPos = new Vector3(-panel.clipRange.z / 2, panel.clipRange.w / 2);
    }

    /// <summary>
    /// Rebuilds the list from the given lines, oldest first.
    /// </summary>
    public void Reset(LinkedList<TalkMessage> messages)
    {
        Clear();
        foreach (var item in messages)
        {
            AddContent(item, true);
        }
    }

    /// <summary>
    /// Adds one line at the bottom; sync (the list is on screen) scrolls it in with a spring,
    /// otherwise the list jumps.
    /// </summary>
    public void Append(TalkMessage message, bool sync)
    {
        AddContent(message, !sync);
    }

    void Clear()
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Transform child = transform.GetChild(i);
            // Immediate destroy keeps childCount at zero before positions are reset.
            DestroyImmediate(child.gameObject);
        }

        dragpanel.ResetPosition();

        curPos = new Vector3(-panel.clipRange.z / 2, panel.clipRange.w / 2);
        count = 0;
    }

    void AddContent(TalkMessage message, bool batched)
    {
        TalkContentItem item = null;
        // When full, the first child is detached and reused, and everything left is shifted up by
        // its height.
        if (count >= maxCount)
        {
            item = transform.GetChild(0).GetComponent<TalkContentItem>();
            item.transform.parent = null;
            float height = NGUIMath.CalculateRelativeWidgetBounds(item.transform).size.y + marginY;
            for (int i = 0, imax = transform.childCount; i < imax; ++i)
            {
                Transform t = transform.GetChild(i);
                t.localPosition = t.localPosition + height * Vector3.up;
            }
            curPos.y += height;
        }
        else
        {
            ++count;
            item = ((GameObject)Instantiate(itemPrefab)).GetComponent<TalkContentItem>();
        }

        item.SetDataSource(message);
        item.transform.parent = transform;
        item.ForceRender();
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(item.transform);
        BoxCollider cd = item.cachedcollider;
        cd.size = new Vector3(cd.size.x, bounds.size.y + marginY, cd.size.z);
        cd.center = new Vector3(cd.center.x, bounds.center.y, cd.center.z);

        // The row's top edge goes to curPos.
        item.transform.localPosition = curPos + new Vector3(cd.size.x / 2, -bounds.max.y);
        item.transform.localScale = Vector3.one;
        curPos.y -= bounds.size.y + marginY;

        float upper = panel.maxY + panel.clipSoftness.y;
        float lower = curPos.y + panel.clipRange.w;
        float dy = upper - lower;
        dragpanel.ForceRefreshBounds();
        // Scrolls only when the new bottom falls below the visible area.
        if (lower < upper)
        {
            if (batched)
            {
                dragpanel.MoveRelative(new Vector3(0, dy));
            }
            else
            {
                SpringPanel.Begin(dragpanel.gameObject, dragpanel.transform.localPosition + new Vector3(0, dy), 13f);
            }
        }
    }
}
