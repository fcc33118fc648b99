/*
 * Actions on the member selected in the parent GuildWindow list: open guild chat, praise, send a
 * friend request or join the member's room. Each action that needs a selection returns at once
 * when there is none. Praise and friend requests refuse the player's own entry.
 */
using UnityEngine;


public class GuildListToolbar : IToolbar {

    GuildWindow mWindow;

    public override void Awake()
    {
        base.Awake();
        mWindow = NGUITools.FindInParents<GuildWindow>(gameObject);
    }

    public void onOpenChat()
    {
        ChatContainer.instance.Show(TalkChannel.Guild);
    }

    public void onCheer()
    {
        var data = mWindow.list.selectedItem;
        if (data == null)
        {
            return;
        }

        // Praising yourself shows message 116 instead.
        if (data.data.roleid == UserManager.GetUserId())
        {
            Callboard.Show(116);
        }
        else
        {
            FriendManager.Praise(data.data.roleid);
        }
    }

    public void onAddFriend()
    {
        var data = mWindow.list.selectedItem;
        if (data == null)
        {
            return;
        }

        if (data.data.roleid == UserManager.GetUserId())
        {
            Callboard.Show(115);
        }
        else if (!FriendManager.isFriend(data.data.roleid))
        {
            FriendManager.Request(data.data.roleid);
        }
        else
        {
            Callboard.Show(32);
        }
    }

    public void onJoin()
    {
        var data = mWindow.list.selectedData;
        if (data == null)
        {
            return;
        }
        // Only fightType 1 can be joined, the same value FriendListMgr uses to enable its join
        // button.
        if (data.fightType != 1)
        {
            Callboard.Show(120);
        }
        else
        {
            FightManager.JoinRoomByRoleId(data.roleid);
        }
    }
}
