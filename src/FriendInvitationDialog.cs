/*
 * Lists the player's friends and sends an invitation for the selected one. The invitation goes to
 * the rank group when isRank is set, or to the current room otherwise. OnEnable starts rendering,
 * and RenderTask fills the list from FriendManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FriendInvitationDialog : RenderableDialog
{
    public FriendListMgr list;

    public bool isRank = false;

    public GameObject close;
    public GameObject invite;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(invite).onClick += OnInvite;
    }

    public void OnClose(GameObject sender)
    {
        DialogMgr.Hide(this, false);
    }

    public void OnInvite(GameObject sender)
    {
        if(list.selectedItem != null)
        {
            FriendStatus friendStatus = list.selectedItem.data;
            // Rank mode refuses friends already in RankManager with text 86; otherwise it shows
            // 139 and invites.
            if (isRank)
            {
                if (RankManager.contains(friendStatus.roleid))
                {
                    Callboard.Show(86);
                    return;
                }

                Callboard.Show(139);
                RankManager.RankInvite(friendStatus.roleid);
                return;
            }

            // Room mode invites only friends not already in the room, and shows 34 for those who
            // are.
            if(!CurrentRoom.instance.isExist(friendStatus.roleid))
            {
                Callboard.Show(139);
                FightManager.Invite(list.selectedItem.data.roleid, CurrentRoom.instance.id);
            }
            else
            {
                Callboard.Show(34);
            }
            
        }
        else
        {
            Callboard.Show(35);
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    protected override IEnumerator RenderTask()
    {
        yield return 0;
        list.SetDataSouce(FriendManager.getFriends());
        yield return StartCoroutine(list.RenderTask());
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Resets to room mode on each close, so rank mode must be set again every time the dialog
        // opens.
        this.isRank = false;
    }
}
