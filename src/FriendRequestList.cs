/*
 * Shows incoming friend requests and keeps the list in step with FriendManager. Start does the
 * first fill and subscribes to onRequestListChanged. Later enables re-render through RenderTask,
 * which subscribes again, and OnDisable unsubscribes. Change events add, remove or reset list
 * entries, and the buttons accept, refuse all or view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FriendRequestList : RenderableDialog
{
    FriendRequestListMgr list;

    bool started = false;

    public override void Awake()
    {
        base.Awake();

        ///KEY!! container must include inactive gameobject    
        list = GetComponentInChildren<FriendRequestListMgr>();
    }

    public void Start()
    {
        started = true;
        list.SetDataSouce(FriendManager.getFriendRequests());
        StartCoroutine(list.RenderTask());
        FriendManager.onRequestListChanged += onRequestListChange;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // The first OnEnable runs before Start, and Start does the first render itself.
        if (!started)
        {
            return;
        }

        StartCoroutine(Render());
    }

    protected override IEnumerator RenderTask()
    {        
        list.SetDataSouce(FriendManager.getFriendRequests());
        yield return StartCoroutine(list.RenderTask());

        FriendManager.onRequestListChanged += onRequestListChange;
    }

    IEnumerator AddTask(FriendStatus friendStatus)
    {
        // Pauses ThreadSyncher while the child is added only if it was not already paused, and
        // releases only a pause it set.
        bool pausedHere = !ThreadSyncher.Pause;
        if (pausedHere)
        {
            pauseThreadSyncher = ThreadSyncher.Pause = true;
        }

        yield return StartCoroutine(list.AddChild(friendStatus));

        if (pausedHere)
        {
            ThreadSyncher.Pause = pauseThreadSyncher = false;
        }
    }

    public void onRequestListChange(FriendStatus friendStatus, bool isAdded)
    {
        // A null status clears the whole list.
        if(friendStatus == null)
        {
            list.Reset(true);
            return;
        }

        if (isAdded)
        {
            StartCoroutine(AddTask(friendStatus));
        }
        else
        {
            list.Remove(friendStatus);
        }
    }

    public void onAccept()
    {
        if(list.selectedItem != null)
        {
            FriendManager.Confirm(list.selectedItem.data.roleid);
        }
    }

    public void onIgnore()
    {
        // Refuses every pending request, not only the selected one.
        FriendManager.RefuseAll();
    }

    public void onView()
    {
        if (list.selectedItem != null)
        {
            ViewManager.View(list.selectedItem.data.roleid);
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        FriendManager.onRequestListChanged -= onRequestListChange; 
    }
}
