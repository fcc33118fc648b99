using UnityEngine;

/// <summary>
/// Actions on another player of the current room or rank team: view the profile, ask for
/// friendship, or, for the owner, kick the player out.
/// </summary>
public class BattleRoomDialog : Dialog
{
    public GameObject view;
    public GameObject friend;
    public GameObject kickout;

    private int roleid;

    /// <summary>
    /// True when the target comes from the rank team rather than the room.
    /// </summary>
    private bool rank;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(view).onClick += OnView;
        UIEventListener.Get(friend).onClick += OnFriend;
        UIEventListener.Get(kickout).onClick += OnKickout;
    }

    /// <summary>
    /// serverid is the target's server, or -1 when it is not known, which counts as this server.
    /// Friendship is offered only to players of this server who are not friends yet.
    /// </summary>
    public void SetTarget(int roleid, bool rank, int serverid)
    {
        this.roleid = roleid;
        this.rank = rank;

        bool sameServer = serverid < 0 || UserManager.IsSameServer(serverid);
        UIButton friendBtn = friend.GetComponent<UIButton>();
        if (friendBtn != null)
        {
            friendBtn.isEnabled = sameServer && !FriendManager.isFriend(roleid);
        }

        bool owner = rank ? RankManager.isOwner() : CurrentRoom.instance.isOwner(UserManager.GetUserId());
        kickout.SetActive(owner);
    }

    void OnView(GameObject sender)
    {
        ViewManager.View(roleid);
        DialogMgr.Hide(this);
    }

    void OnFriend(GameObject sender)
    {
        FriendManager.Request(roleid);
        DialogMgr.Hide(this);
    }

    void OnKickout(GameObject sender)
    {
        if (rank)
        {
            RankManager.Kickout(roleid);
        }
        else
        {
            FightManager.Kickout(CurrentRoom.instance.id, roleid);
        }
        DialogMgr.Hide(this);
    }
}
