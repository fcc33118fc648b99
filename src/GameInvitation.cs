/*
 * Dialog that shows one battle invitation and sends the player's accept or ignore answer. Add
 * keeps only the newest invitation, and OnShowDialog binds it to the list and renders it. While
 * enabled, the dialog listens for a successful room join so it closes itself once the player is in
 * a room.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GFight = global::com.syvanex.fight;

public class GameInvitation : RenderableDialog {
    public InviteListMgr list;
    public readonly List<BattleInvitationItemData> invitations = new List<BattleInvitationItemData>();

    public void Add(BattleInvitationItemData data) {
        // Clears first, so the dialog holds at most one invitation: the latest one.
        invitations.Clear();
        invitations.Add(data);
    }

    public override void OnEnable() {
        base.OnEnable();

        // Matched by the unsubscribe in OnDisable, so a hidden dialog does not react to later
        // joins.
        FightManager.onJoinSuccess += OnJoinRoom;
    }

    public void OnShowDialog() {
        list.SetDataSouce(invitations);
        StartCoroutine(list.RenderTask());
    }

    protected override IEnumerator RenderTask() {
        yield return StartCoroutine(list.RenderTask());
    }

    public void	onAgree() {
        BattleInvitationItemData data = list.selectedItem.data;
        // A qualifying value of 0 or more marks a ranked invite, answered through RankManager.
        // Otherwise the player joins the room directly with its password.
        if (data.qualifying >= 0) {
            //积分房回应
            RankManager.RankInviteResp(true, data.roleid);
        } else {
            FightManager.JoinRoomPassword(data.roomid, data.password);
        }
        DialogMgr.Hide(this);
    }
    public void onIgnore() {
        BattleInvitationItemData data = list.selectedItem.data;
        // Only Team and War invites send a refusal; any other mode just closes the dialog.
        switch (data.gamemode) {
            case (int)CurrentRoom.GameMode.Team:
            RankManager.RankInviteResp(false, data.roleid);
            break;
            case (int)CurrentRoom.GameMode.War:
            FightManager.Reject(data.roleid);
            break;
        }
        DialogMgr.Hide(this);
    }

    public void OnJoinRoom() {
        DialogMgr.Hide(this);
    }

    public override void OnDisable() {
        base.OnDisable();
        invitations.Clear();
        FightManager.onJoinSuccess -= OnJoinRoom;
    }
}
