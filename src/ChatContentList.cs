/*
 * Scrolling list of chat message rows that fills downward from the panel's top-left corner; curPos
 * tracks where the next row goes and count how many rows exist. Once maxCount rows exist, the
 * oldest row is reused for each new message and the rest move up. After each append the draggable
 * panel is scrolled so the newest row stays in view, at once for batched adds and with a spring
 * otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatContentList : MonoBehaviour
{
    UIDraggablePanel dragpanel;
    UIPanel panel;

    /// <summary>
    /// Top-left of the next row in local coordinates, starting at (-width/2, height/2) of the clip
    /// range.
    /// </summary>
    Vector3 curPos;

    public GameObject messageListPrefab;
    public int maxCount;
    public float marginY = 0.0f;

    public int count = 0;

    public void Awake()
    {
        dragpanel = GetComponent<UIDraggablePanel>();
        panel = GetComponent<UIPanel>();

        curPos = new Vector3(-panel.clipRange.z / 2, panel.clipRange.w / 2);
    }

    public void Clear()
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Transform child = transform.GetChild(i);
            // DestroyImmediate makes childCount and GetChild(0) reflect the removal right away for
            // the next AddContent.
            DestroyImmediate(child.gameObject);
        }

        dragpanel.ResetPosition();

        curPos = new Vector3(-panel.clipRange.z / 2, panel.clipRange.w / 2);
        count = 0;
    }

    /// <summary>
    /// Appends without clearing first; callers that want a fresh list call Clear before this.
    /// </summary>
    public void Reset(LinkedList<NativeMessage> messages)
    {
        foreach (var item in messages)
        {
            AddContent(item, true);
        }
    }

    public void AddContent(NativeMessage message, bool batched = false)
    {
        MessageListItem messageItem = null;
        // When full, the first child is detached and reused, and everything left is shifted up by
        // its height plus marginY.
        if (count >= maxCount)
        {
            messageItem = transform.GetChild(0).GetComponent<MessageListItem>();
            messageItem.transform.parent = null;
            // The reused row is detached first, so the shift loop below moves only the rows that
            // remain.
            float height = NGUIMath.CalculateRelativeWidgetBounds(messageItem.transform).size.y + marginY;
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
            messageItem = ((GameObject)Instantiate(messageListPrefab)).GetComponent<MessageListItem>();
        }

        messageItem.SetDataSource(message);
        messageItem.transform.parent = transform;
        messageItem.ForceRender();
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(messageItem.transform);
        BoxCollider cd = messageItem.cachedcollider;
        // The collider is resized to the rendered height plus the margin and centered on the
        // content.
        cd.size = new Vector3(cd.size.x, bounds.size.y + marginY, cd.size.z);
        cd.center = new Vector3(cd.center.x, bounds.center.y, cd.center.z);

        // The row is placed half the collider width to the right and half the logo's height down
        // from curPos.
        var localPosition = curPos + new Vector3(cd.size.x / 2, -messageItem.logo.transform.localScale.y / 2);
        messageItem.transform.localPosition = localPosition;
        messageItem.transform.localScale = Vector3.one;
        curPos.y -= bounds.size.y + marginY;

        // When the content's bottom plus one clip height falls below the panel's upper edge, the
        // panel moves by dy. Example: upper 200, curPos.y -250 and a clip height of 400 give lower
        // 150 and a move of 50.
        float upper = panel.maxY + panel.clipSoftness.y;
        float lower = curPos.y + panel.clipRange.w;
        float dy = upper - lower;
        dragpanel.ForceRefreshBounds();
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
