/*
 * Provides a dialog for choosing a player to gift an item to or to invite. Show stores the static
 * style before the dialog loads, and OnEnable uses that style to pick the action button and the
 * visible tabs. Switch fills the list from friends, match members or society online roles. For
 * gifts, the members tab is instead paged from the server through RequestPage and OnPageChanged.
 * OnInvite sends a different request for each style, and some styles are throttled per role by
 * IsInvitedJust.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiftPersonDialog : Dialog
{
    public enum Style
    {
        Present,
        Invite_Room,
        Invite_Rank,
        Invite_Endless,

        Invite_Match_Create,
        Invite_Match_Team,
        Invite_Match_Room,
        Invite_Match_Candidate,
        //invite to mapping room
        Invite_Room_Mapping,
    }

    /// <summary>
    /// The style is static so that Show can set it before the dialog instance exists. It persists
    /// until the next Show call.
    /// </summary>
    [HideInInspector]public static Style style = Style.Present;

    public UIImageButton friends;
    public UIImageButton members;
    public UIImageButton leagues;
    public GiftPersonList personList;
    public GameObject present;
    public GameObject invite;
    public GameObject cancel;  
    public GameObject pages;
    public GameObject prev;
    public GameObject next;
    public UILabel pageInfo;

    private int curPage = 0;
    /// <summary>
    /// These are the two tab-button slots, captured from the friends and members buttons in Awake
    /// before OnEnable moves anything.
    /// </summary>
    private Vector3[] pos = new Vector3[2];
    /// <summary>
    /// This maps a role id to the realtimeSinceStartup time of its last invite. It is static, so
    /// the throttle spans every dialog instance.
    /// </summary>
    static readonly private Dictionary<int, float> inviteTime = new Dictionary<int, float>();

    public static void Show(Style stl)
    {
        style = stl;
        DialogMgr.Load("GiftSelectPerson", false);
    }

    public override void Awake()
    {
        UIEventListener.Get(friends.gameObject).onClick += OnFriends;
        UIEventListener.Get(members.gameObject).onClick += OnMembers;

        UIEventListener.Get(present).onClick += OnPresent;
        UIEventListener.Get(invite).onClick += OnInvite;
        UIEventListener.Get(cancel).onClick += OnCancel;
        UIEventListener.Get(prev).onClick += OnPrev;
        UIEventListener.Get(next).onClick += OnNext;

        pos[0] = friends.transform.localPosition;
        pos[1] = members.transform.localPosition;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SocietyManager.MemberPageChanged += OnPageChanged;
        present.SetActive(Style.Present == style);
        invite.SetActive(Style.Present != style);
        pages.SetActive(false);

        // Candidate shows only the leagues tab. Match_Room and Endless show only members. Every
        // other style shows friends and members. Switch runs here directly, without the membership
        // check in OnMembers.
        switch(style)
        {
            case Style.Invite_Match_Candidate:
                Switch(1);
                leagues.gameObject.SetActive(true);
                friends.gameObject.SetActive(false);
                members.gameObject.SetActive(false);
                break;
            case Style.Invite_Match_Room:
            case Style.Invite_Endless:
                Switch(1);
                friends.gameObject.SetActive(false);
                leagues.gameObject.SetActive(false);
                members.gameObject.SetActive(true);
                break;
            default:
                Switch(0);
                friends.gameObject.SetActive(true);
                members.gameObject.SetActive(true);
                leagues.gameObject.SetActive(false);
                break;
        }

        // Visible tab buttons are packed into the slots in order. With only members visible,
        // members takes slot 0. With friends and members visible, they take slots 0 and 1.
        var t = 0;
        if(friends.gameObject.activeSelf)
            friends.transform.localPosition = pos[t++];
        if (leagues.gameObject.activeSelf)
            leagues.transform.localPosition = pos[t++];
        if (members.gameObject.activeSelf)
            members.transform.localPosition = pos[t];
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // This unsubscribes the handler added in OnEnable, so a hidden dialog ignores page
        // updates.
        SocietyManager.MemberPageChanged -= OnPageChanged;
    }

    void OnPresent(GameObject go)
    {
        var item = personList.selectedItem;
        if(item != null && item.data != null)
        {
            // A player cannot gift an item to themselves.
            if(UserManager.isOwner(item.data.roleid))
            {
                Callboard.Show(613);
                return;
            }
            // The gift uses the static Type and ItemId that GiftPersonData.Set stored earlier.
            GsServer.Instance.Send(new com.syvanex.shop.CsGiveItem(GiftPersonData.Type, GiftPersonData.ItemId, item.data.roleid));
            DialogMgr.Hide(this);
        }
        else
        {
            Callboard.Show(458);
        }
    }

    void OnInvite(GameObject go)
    {
        var item = personList.selectedItem;
        if(item != null && item.data != null)
        {
            GiftPersonData data = item.data;
            // Room and Endless invites reject players already in the current room. Rank and
            // Match_Room invites reject players RankManager already contains. The three
            // MatchManager cases skip the 20-second throttle.
            switch(style)
            {
                case Style.Invite_Room:
                    if (CurrentRoom.instance.isExist(data.roleid))
                    {
                        Callboard.Show(34);
                        return;
                    }
                    else
                    {
                        if (IsInvitedJust(data.roleid)) return;
                        Callboard.Show(139);
                        FightManager.Invite(data.roleid, CurrentRoom.instance.id);
                    }
                    break;
                case Style.Invite_Rank:
                    if (RankManager.contains(data.roleid))
                    {
                        Callboard.Show(86);
                        return;
                    }
                    else
                    {
                        if (IsInvitedJust(data.roleid)) return;
                        Callboard.Show(139);
                        RankManager.RankInvite(data.roleid);
                    }
                    break;
                case Style.Invite_Endless:
                    if (CurrentRoom.instance.isExist(data.roleid))
                    {
                        Callboard.Show(34);
                        return;
                    }
                    else
                    {
                        if (IsInvitedJust(data.roleid)) return;
                        Callboard.Show(139);
						FightManager.Invite(data.roleid, CurrentRoom.instance.id);
                    }
                    break;
                case Style.Invite_Match_Create:
                    Callboard.Show(139);
                    MatchManager.Invite(2, data.roleid);
                    break;
                case Style.Invite_Match_Team:
                    Callboard.Show(139);
                    MatchManager.Invite(1, data.roleid);
                    break;
                case Style.Invite_Match_Room:
                    if (RankManager.contains(data.roleid))
                    {
                        Callboard.Show(86);
                        return;
                    }
                    else
                    {
                        if (IsInvitedJust(data.roleid)) return;
                        Callboard.Show(139);
                        RankManager.RankInvite(data.roleid);
                    }
                    break;
                case Style.Invite_Match_Candidate:
                    Callboard.Show(139);
					MatchManager.Invite(3, data.roleid);
                    break;
                case Style.Invite_Room_Mapping:
                    // This style shows a fixed notice and sends nothing.
                    Callboard.Show("暂无协议支持！");
                    break;
            }
        }
        else
        {
            Callboard.Show(35);
        }
    }

    void OnCancel(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    static private bool IsInvitedJust(int roleid)
    {
        // An invite is blocked for 20 seconds per role. After an invite at 100 seconds, a retry at
        // 115 is refused because 120 > 115, and one at 121 is allowed. Refused attempts do not
        // reset the timestamp.
        if (inviteTime.ContainsKey(roleid) && inviteTime[roleid] + 20 > Time.realtimeSinceStartup)
        {
            Callboard.Show(740);
            return true;
        }

        inviteTime[roleid] = Time.realtimeSinceStartup;
        return false;
    }

    void OnFriends(GameObject go)
    {
        Switch(0);
    }

    void OnMembers(GameObject go)
    {
        // The members tab needs society membership; otherwise notice 459 is shown and the list is
        // kept.
        if (!SocietyManager.HasJoin())
        {
            Callboard.Show(459);
            return;
        }

        Switch(1);
    }

    void Switch(int type)
    {
        // Type 0 builds the friends list and type 1 builds the members-style list for the current
        // style.
        List<GiftPersonData> list = new List<GiftPersonData>();
        switch (type)
        {
            case 0:
                List<FriendStatus> friendList = FriendManager.getFriends();
                switch (style)
                {
                    // Gifting lists all friends. Invite styles list only friends who are online.
                    // Match_Room and Candidate list no friends at all.
                    case Style.Present:
                        foreach (var f in friendList)
                        {
                            list.Add(new GiftPersonData() { roleid = f.roleid, prop = f.property, online = f.online, fightType = f.fightType });
                        }
                        break;
                    case Style.Invite_Room:
                    case Style.Invite_Rank:
                    case Style.Invite_Match_Create:
                    case Style.Invite_Match_Team:
                    case Style.Invite_Room_Mapping:
                        foreach (var f in friendList)
                        {
                            if (f.online)
                            {
                                list.Add(new GiftPersonData() { roleid = f.roleid, prop = f.property, online = true, fightType = f.fightType});
                            }
                        }
                        break;
                    case Style.Invite_Match_Room:
                        break;
                    case Style.Invite_Match_Candidate:
                        break;
                }

                friends.isPressed = true;
                members.isPressed = false;
                pages.SetActive(false);
                break;
            case 1:
                switch(style)
                {
                    case Style.Present:
                        // In gift mode, members come from the server page by page. The list set
                        // below is empty, and OnPageChanged fills it when the reply arrives.
                        curPage = 0;
                        RequestPage();
                        break;
                    case Style.Invite_Match_Room:
                    case Style.Invite_Match_Candidate:
                        var dict = MatchManager.Members;
                        foreach(var m in dict)
                        {
                            // Only members whose isonline is 0 are kept, and they are marked
                            // online. The local player is excluded.
                            if(m.Value.isonline != 0 || UserManager.isOwner(m.Key))
                                continue;

                            list.Add(new GiftPersonData()
                            {
                                roleid = m.Key,
                                prop = new com.syvanex.user.Property()
                                {
                                    name = m.Value.name,
                                    vipstatus=m.Value.viplevel,
                                    rank=m.Value.rank,
                                    iconid=m.Value.icon,
                                    monthcard=m.Value.monthcard,
                                },
                                online = true
                            });
                        }
                        break;
                    default:
                        var dict2 = SocietyManager.OnlineRoles;
                        foreach(var m in dict2)
                        {
                            if(UserManager.isOwner(m.Key))
                                continue;

                            list.Add(new GiftPersonData()
                            {
                                roleid = m.Key,
                                prop = new com.syvanex.user.Property()
                                {
                                    name = m.Value.name,
                                    vipstatus=m.Value.viplevel,
                                    rank=m.Value.rank,
                                    iconid=m.Value.icon,
                                    monthcard=m.Value.monthcard,
                                },
                                online = true
                            });
                        }
                        break;
                }

                friends.isPressed = false;
                members.isPressed = true;
                break;
        }
        // Sort uses GiftPersonData.CompareTo: online entries first, then by descending rank.
        list.Sort();

        personList.SetDataSouce(list);
        StartCoroutine(personList.RenderTask());
    }

    void UpdateTab()
    {
        // The page number is shown 1-based, so page 0 of 3 reads "1/3".
        pageInfo.text = string.Format("{0}/{1}", curPage+1, SocietyManager.MemberPageTotal);
    }

    void RequestPage()
    {
        UpdateTab();
        SocietyManager.RequestPageMember(curPage, 2);
    }

    void OnPrev(GameObject go)
    {
        // Prev does nothing on the first page.
        if(curPage < 1)
        {
            return;
        }

        --curPage;
        RequestPage();
    }

    void OnNext(GameObject go)
    {
        // Next stops at the last page. With 3 pages, curPage 1 may advance to 2, but curPage 2
        // cannot advance because 2 > 1.
        if(curPage > SocietyManager.MemberPageTotal - 2)
        {
            return;
        }

        ++curPage;
        RequestPage();
    }

    void OnPageChanged()
    {
        // Replies for any page other than the one last requested are ignored.
        if(SocietyManager.MemberPageIndex == curPage)
        {
            List<GiftPersonData> list = new List<GiftPersonData>();
            var srlist = SocietyManager.MemberPage;
            foreach(var m in srlist)
            {
                if(UserManager.isOwner(m.roleid))
                    continue;

                list.Add(new GiftPersonData()
                {
                    roleid = m.roleid,
                    prop = new com.syvanex.user.Property()
                    {
                        name = m.name,
                        vipstatus=m.viplevel,
                        rank=m.cachelevel,
                        iconid=m.iconid,
                        monthcard=m.monthcard,
                    },
                    online = m.lastonlinetime<1
                });
            }

            // Unlike Switch, this list keeps the server's order and is not sorted.
            personList.SetDataSouce(list);
            StartCoroutine(personList.RenderTask());

            // The pager stays visible on later pages even when they are empty, so the player can
            // still page back.
            pages.SetActive(curPage > 0 || list.Count > 0);
        }
    }
}
