/*
 * Toolbar actions for the friend selected in the parent FriendWindow list: watch their fight, open
 * a private chat, block, praise, join their room or view their profile. Every action returns
 * quietly when nothing is selected. Watching is asynchronous: onWatch sends a request, and
 * OnWatchRoomRes, subscribed only while enabled, handles the reply using the first flag.
 */
using UnityEngine;


public class FriendListToolbar : IToolbar {
    private FriendWindow window;
    /// <summary>
    /// True until the first code-3 reply after a watch request; onWatch sets it back to true.
    /// </summary>
    protected bool first = true;
    public override void Awake() {
        base.Awake();
        window = NGUITools.FindInParents<FriendWindow>(gameObject);
    }

    protected void OnEnable() {
        FightManager.WatchRoomRes += OnWatchRoomRes;
    }

    protected void OnDisable() {
        FightManager.WatchRoomRes -= OnWatchRoomRes;
    }

    public void onWatch() {
        var data = window.list.selectedItem;
        if (data == null) {
            return;
        }
        // An offline friend cannot be watched, so message 538 is shown and no request is sent.
        if (!data.data.online) {
            Callboard.Show(538);
        } else {
            first = true;
            FightManager.WatchRoomByID(data.data.roleid);
        }
    }

    /// <summary>
    /// Only retcode 3 is handled. The first such reply after onWatch opens the Input modal for that
    /// room; later ones show message 486 until the next onWatch.
    /// </summary>
    protected void OnWatchRoomRes(int roomid, int retcode) {
        switch (retcode) {
            case 3: {
                    InputModal t;
                    if (first) {
                        first = false;
                        t = (InputModal)ModalMgr.Load("Input");
                        if (t != null) t.SetWatchRoom(roomid);
                        break;
                    }
                    Callboard.Show(486);
                    break;
                }
        }
    }

    public void onOpenChat() {
        var data = window.list.selectedItem;
        if (data == null) {
            return;
        }
        if (!data.data.online) {
            Callboard.Show(538);
        } else {
            // The chat target is set before the Friend channel opens so that the chat shows this
            // friend.
            TalkManager.TalkerId = data.data.roleid;
            ChatContainer.instance.Show(TalkChannel.Friend);
        }
    }

    public void onPullBlack() {
        var data = window.list.selectedItem;
        if (data == null) {
            return;
        }
        FriendManager.AddBlack(data.data.roleid);
    }

    public void onCheer() {
        var data = window.list.selectedItem;
        if (data == null) {
            return;
        }

        FriendManager.Praise(data.data.roleid);
    }

    public void onJoin() {
        // Join and profile use selectedData, the FriendStatus itself, instead of the selected
        // item's data.
        var data = window.list.selectedData;
        if (data == null) {
            return;
        }

        FightManager.JoinRoomByRoleId(data.roleid);
    }

    public void onCheckinfo() {
        var data = window.list.selectedData;
        if (data == null) {
            return;
        }
        ViewManager.View(data.roleid);
    }
}
