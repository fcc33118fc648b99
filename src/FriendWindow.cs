/*
 * Shows the friend list with an "online/total" label and a flag on the request button when friend
 * requests are pending. RenderTask fills the list from FriendManager. While the window is enabled,
 * manager events add, remove or refresh single entries and update the label and the flag. An
 * addition runs as a coroutine that marks the window as rendering and pauses ThreadSyncher, unless
 * a render is already in progress.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


public class FriendWindow : Window {

    public UILabel online;
    public FriendListMgr list;

    public ParticleSystemController friendRequestParticleSystemController;
    public GameObject friendRequestBtn;

    private FlagHolder friendFlag;

    public override void Awake() {
        base.Awake();
        // list is public but is looked up among the children here, so the child component
        // overrides any value set in the inspector.
        list = NGUITools.GetInChild<FriendListMgr>(gameObject);
        friendFlag = friendRequestBtn.GetComponent<FlagHolder>();
    }

    #region ENABLE / DISABLE

    public void OnEnable() {
        FriendManager.onFriendListChanged += onFriendListChanged;
        FriendManager.onFriendInfoChanged += onFriendInfoChanged;
        FriendManager.onRequestListChanged += onRequestChanged;
        BaseDimmer.dimmerShow += onDimmerShow;
    }

    private void onDimmerShow( bool v ) {
    }

    void onRequestChanged(FriendStatus status, bool isadded) {
        // Whichever request was added or removed, the flag shows only whether any request is still
        // pending.
        FlagHolder.Changed(friendFlag, FriendManager.HasRequest);
    }

    #endregion


    protected override IEnumerator RenderTask() {
        FlagHolder.Changed(friendFlag, FriendManager.HasRequest);

        var data = FriendManager.getFriends();
        list.SetDataSouce(data);
        online.text = string.Format("{0}/{1}", FriendManager.onlineFriendCount, data.Count);
        // Waits for the list to build its items, so this render ends only after the list's render
        // ends.
        yield return StartCoroutine(list.RenderTask());
    }

    void onFriendListChanged(FriendStatus friendStatus, bool isAdded) {
        if (isAdded) {
            StartCoroutine(friendAddedTask(friendStatus));
        } else {
            list.Remove(friendStatus);
        }

        online.text = string.Format("{0}/{1}", FriendManager.onlineFriendCount, FriendManager.FriendCount);
    }

    void onFriendInfoChanged(FriendStatus friendstatus) {
        list.ForceUpdate(friendstatus);
        online.text = string.Format("{0}/{1}", FriendManager.onlineFriendCount, FriendManager.FriendCount);
    }

    IEnumerator friendAddedTask(FriendStatus friendStatus) {
        // Remembers whether a render was already running, so only the caller that raised the flags
        // lowers them; an outer render keeps its pause.
        bool isRendering = IsRendering;
        if (!isRendering) {
            IsRendering = true;
            ThreadSyncher.Pause = true;
        }
        yield return StartCoroutine(list.AddChild(friendStatus));
        if (!isRendering) {
            IsRendering = false;
            ThreadSyncher.Pause = false;
        }
        list.ScrollToLast();
        // The total here is the list's own entry count, taken after the new child is in.
        online.text = string.Format("{0}/{1}", FriendManager.onlineFriendCount, list.dataArray.size);
    }

    public override void OnDisable() {
        base.OnDisable();
        BaseDimmer.dimmerShow -= onDimmerShow;

        FriendManager.onFriendListChanged -= onFriendListChanged;
        FriendManager.onFriendInfoChanged -= onFriendInfoChanged;
        FriendManager.onRequestListChanged -= onRequestChanged;

        // Clears the request flag when the window is hidden.
        FlagHolder.Changed(friendFlag, false);
    }
}
