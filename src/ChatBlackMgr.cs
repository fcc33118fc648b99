/*
 * A list of blocked chat players that, after the base list renders its rows, subscribes to each
 * row's remove event and removes the record from both this list and the parent `ChatBlacks`. Its
 * marshalling splits state in two: object references go into a `ResourceHolder` array, and the
 * plain settings go into the stream in a fixed order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using com.syvanex.io;
using Object = UnityEngine.Object;

public class ChatBlackMgr : ListComponent<ChatBlackRecord>, IMarshalableBehavior
{
    public new const int MarshalId = 8;

    private ChatBlacks chatBlacks;

    public override void Awake()
    {
        base.Awake();
        chatBlacks = NGUITools.FindInParents<ChatBlacks>(gameObject);
    }

    public override IEnumerator RenderTask()
    {
        // Rows exist only after the base render completes, which is why subscription waits for it.
        yield return StartCoroutine(base.RenderTask());

        foreach (var renderedItem in renderedItems)
        {
            ((ChatBlackItem)renderedItem).RemoveChanged += OnRemoveChanged;
        }
    }

    private void OnRemoveChanged(ChatBlackRecord data)
    {
        Remove(data);
        // Removal from the list happens first, then the parent `ChatBlacks` is told so its own
        // record set stays in step.
        chatBlacks.Remove(data);
    }

    public new OctetsStream marshal(OctetsStream os)
    {
        var resource = GetComponent<ResourceHolder>();
        if (resource == null) resource = gameObject.AddComponent<ResourceHolder>();
        resource.holdedResource = new Object[3];
        resource.holdedResource[0] = grid;
        resource.holdedResource[1] = listItemPrefab;
        resource.holdedResource[2] = highlightPrefab;

        // The write order is one int, three bools and one int, and `unmarshal` must read them back
        // in exactly that order.
        os.marshal(loadThreshold).marshal(useSpawner).marshal(showDimmerWhileLoading).marshal(autoSelectFirst)
            .marshal((int) animType);
        return os;
    }

    public new OctetsStream unmarshal(OctetsStream os)
    {
        // The stream is read before the holder check, so these settings are restored and the
        // stream is advanced even when no `ResourceHolder` exists.
        loadThreshold = os.unmarshal_int();
        useSpawner = os.unmarshal_boolean();
        showDimmerWhileLoading = os.unmarshal_boolean();
        autoSelectFirst = os.unmarshal_boolean();
        animType = (UIGrid.AnimationType)os.unmarshal_int();

        var resource = GetComponent<ResourceHolder>();
        if (resource == null)
        {
            return os;
        }
        grid = (UIGrid) resource.holdedResource[0];
        listItemPrefab = (GameObject) resource.holdedResource[1];
        highlightPrefab = (GameObject) resource.holdedResource[2];
        return os;
    }
}
