/*
 * Keeps the client's friend state in static lists of friends, blacklisted roles, pending incoming
 * requests and received praises. Full sync messages rebuild these lists, incremental server
 * messages patch them, and events let views react. Outgoing actions go through GsServer.Instance,
 * and most local changes wait for the server's reply; Refuse and RefuseAll are the exception and
 * drop requests locally at once. onlineFriendCount is kept by hand next to friendInfos and must be
 * adjusted wherever a friend is added or removed or goes online or offline. The get methods return
 * the internal lists themselves, so callers see later changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using com.syvanex.friend;
using com.syvanex.user;

public static class FriendManager {
    public const int maxFriends = 50;

    public static event Action onFriendInfoInitialized;
    /// <summary>
    /// List events pass the affected entry plus true when it was added or false when it was
    /// removed; RefuseAll passes a null entry.
    /// </summary>
    public static event Action<FriendStatus, bool> onFriendListChanged;
    public static event Action<FriendStatus, bool> onRequestListChanged;
    public static event Action<FriendStatus, bool> onBlackListChanged;
    public static event Action<PraiseData, bool> onPraiseListChanged;
    public static event Action<FriendStatus> onFriendInfoChanged;

    /// <summary>
    /// Number of friends whose online flag is true. SynFriendList recomputes it, and elsewhere it
    /// only changes by single increments and decrements in the handlers below.
    /// </summary>
    public static int onlineFriendCount = 0;

    // 好友
    private static readonly List<FriendStatus> friendInfos = new List<FriendStatus>();

    // 拉黑
    private static readonly List<FriendStatus> blackInfos = new List<FriendStatus>();

    // 朋友喝彩，一次性
    private static readonly List<PraiseData> praises = new List<PraiseData>();

    // 朋友申请
    private static readonly List<FriendStatus> friendRequests = new List<FriendStatus>();

    /// <summary>
    /// Replaces the friend list and the blacklist from a full snapshot. Each friend's online flag
    /// comes from membership in onlinefriends, and its fightType comes from fightfriends, with 0
    /// when the role is absent there. Requests and praises are left untouched, and only
    /// onFriendInfoInitialized is raised, not the per-entry events.
    /// </summary>
    public static void SynFriendList(ScFriendList friendList) {
        friendInfos.Clear();

        // Reset before the loop so that a repeated sync counts from zero instead of adding to the
        // old total.
        onlineFriendCount = 0;
        foreach (var item in friendList.friendlist) {
            bool isOnline = friendList.onlinefriends.Contains(item.Key);
            if(isOnline){
                onlineFriendCount++;
            }

            int fightType = 0;
            FightInfo fightInfo;
            if (friendList.fightfriends.TryGetValue(item.Key, out fightInfo)) {
                fightType = fightInfo.fighttype;
            }
            FriendStatus friend = new FriendStatus() {
                roleid = item.Key,
                property = item.Value,
                online = isOnline,
                fightType = fightType
            };
            friendInfos.Add(friend);
        }
        blackInfos.Clear();
        foreach (var item in friendList.blacklist) {
            FriendStatus friend = new FriendStatus() {
                roleid = item.Key,
                property = item.Value
            };
            blackInfos.Add(friend);
        }

        if (onFriendInfoInitialized != null) onFriendInfoInitialized();
    }

    /// <summary>
    /// Adds an incoming request unless one from the same targetid is already pending; in that case
    /// no event is raised.
    /// </summary>
    public static void Request(ScRequest request) {
        for (int i = 0, len = friendRequests.Count; i < len; ++i) {
            if (friendRequests[i].roleid == request.targetid) {
                return;
            }
        }

        FriendStatus friend = new FriendStatus() {
            roleid = request.targetid,
            property = request.info,
        };
        friendRequests.Add(friend);

        if (onRequestListChanged != null) onRequestListChanged(friend, true);
    }

    // 朋友喝彩初始化
    public static void SynPraiseList(ScSyncPraiseList praiseList) {
        // Rebuilds the praise list from the server's list, converting each timestamp through
        // CalendarUtil.timeToServer, and raises no event.
        praises.Clear();
        foreach (PraiseInfo info in praiseList.priases) {
            PraiseData data = new PraiseData() {
                time = CalendarUtil.timeToServer(info.time),
                praiseInfo = info
            };
            praises.Add(data);
        }
    }

    // 朋友喝彩
    public static void Praise(ScPraise praise) {
        // A live praise is stamped with local DateTime.Now, unlike synced praises, and is built
        // with 0 as the third PraiseInfo argument.
        PraiseInfo info = new PraiseInfo(praise.fromid, praise.basicinfo, 0);
        PraiseData data = new PraiseData() {
            time = DateTime.Now,
            praiseInfo = info,
        };
        praises.Add(data);

        // The popup is queued only when the current dialog is not a CheerList, and a null result
        // from queueDialog is tolerated.
        if (!(DialogMgr.currentDialog is CheerList)) {
            YourCheerDialog dialog = (YourCheerDialog) DialogMgr.queueDialog("YourCheer", false);
            if (dialog != null) {
                dialog.SetData(new KeyValuePair<int, BasicInfo>(praise.fromid, praise.basicinfo));
            }
        }

        if (onPraiseListChanged != null) onPraiseListChanged(data, true);
    }

    /// <summary>
    /// Updates the first friend with this roleid and raises onFriendInfoChanged only when the fight
    /// type actually differs.
    /// </summary>
    public static void Response(ScFriendFightInfo core) {
        foreach (FriendStatus friend in friendInfos) {
            if (friend.roleid == core.roleid) {
                int fightType = core.fightinfo.fighttype;
                if (friend.fightType != fightType) {
                    friend.fightType = fightType;

                    if (onFriendInfoChanged != null) onFriendInfoChanged(friend);
                }
                return;
            }
        }
    }

    /// <summary>
    /// Removes the matching friend and decrements the online count if that friend was online.
    /// Friend-channel talk for the roleid is marked read even when no friend matched. This handler
    /// does not append to blackInfos, and the list event fires only if a friend was removed.
    /// </summary>
    public static void Response(AddedBlackList addedBlackList) {
        FriendStatus friend = null;
        for (int i = 0, len = friendInfos.Count; i < len; ++i) {
            if (friendInfos[i].roleid == addedBlackList.roleid) {
                friend = friendInfos[i];
                friendInfos.RemoveAt(i);

                if (friend.online) {
                    onlineFriendCount--;
                }
                break;
            }
        }

		TalkManager.FlagRead(TalkChannel.Friend, addedBlackList.roleid);

        if (friend != null) {
            if (onFriendListChanged != null) onFriendListChanged(friend, false);
        }
    }

    /// <summary>
    /// Replaces the pending requests with the server's list without raising onRequestListChanged.
    /// </summary>
    public static void Response(ScRequestList requestList) {
        friendRequests.Clear();
        foreach (var onerequest in requestList.requests) {
            FriendStatus friend = new FriendStatus() {
                roleid = onerequest.Key,
                property = onerequest.Value
            };
            friendRequests.Add(friend);
        }
    }

    /// <summary>
    /// Removes the first blacklist entry with this roleid and raises onBlackListChanged with false;
    /// an unknown roleid is ignored.
    /// </summary>
    public static void RemoveBlackList(RemoveBlackList removeBlacklist) {
        for (int i = 0, len = blackInfos.Count; i < len; ++i) {
            if (blackInfos[i].roleid == removeBlacklist.roleid) {
                FriendStatus friend = blackInfos[i];
                blackInfos.RemoveAt(i);

                if (onBlackListChanged != null) onBlackListChanged(friend, false);
                return;
            }
        }
    }

    /// <summary>
    /// Only a change of the online flag counts: the status is compared with ConnStatus.OnLine, and
    /// any other value means offline. On a change, the count moves by one, and TalkManager is told
    /// before the listeners are.
    /// </summary>
    public static void OnFriendStatusChanged(ScFriendStatus status) {
        foreach (FriendStatus friend in friendInfos) {
            if (friend.roleid == status.roleid) {
                bool newVal = status.status == (int)ConnStatus.OnLine;
                if (friend.online != newVal) {
                    friend.online = newVal;
					TalkManager.QueueOnline(friend);

                    if(newVal){
                        onlineFriendCount++;
                    } else {
                        onlineFriendCount--;
                    }

                    if (onFriendInfoChanged != null) onFriendInfoChanged(friend);
                }
                return;
            }
        }
    }

    /// <summary>
    /// Moves a friend to the blacklist. It first removes the friend, adjusts the count and flags
    /// the talk as read, then raises onFriendListChanged with false, then appends the entry and
    /// raises onBlackListChanged with true. If no friend matched, nothing is blacklisted.
    /// </summary>
    public static void AddBlackList(AddBlackList addBlacklist) {
        FriendStatus friend = null;
        for (int i = 0, len = friendInfos.Count; i < len; ++i) {
            if (friendInfos[i].roleid == addBlacklist.roleid) {
                friend = friendInfos[i];
                // len is lowered together with the list so the loop bound matches the shorter
                // list.
                friendInfos.RemoveAt(i); --len;

                if (friend.online) {
                    onlineFriendCount--;
                }

                TalkManager.FlagRead(TalkChannel.Friend, addBlacklist.roleid);
            }
        }

        if (friend == null) return;

        if (onFriendListChanged != null) onFriendListChanged(friend, false);

        blackInfos.Add(friend);
        if (onBlackListChanged != null) onBlackListChanged(friend, true);
    }

    /// <summary>
    /// Ignored if the target is already a friend. Otherwise the new friend is added, removed from
    /// the blacklist, greeted through TalkManager, counted if online, announced, and removed from
    /// the pending requests. The request event fires only if such a request existed, and the
    /// friend-list event fires last.
    /// </summary>
    public static void Response(ScRequestConfirmed confirmed) {
        foreach (FriendStatus friend in friendInfos) {
            if (friend.roleid == confirmed.targetid) {
                return;
            }
        }

        // An onlinestatus of 0 is read as online here.
        FriendStatus status = new FriendStatus() {
            property = confirmed.info,
            roleid = confirmed.targetid,
            online = confirmed.onlinestatus == 0
        };
        friendInfos.Add(status);
        RemoveFromBlack(confirmed.targetid);

		TalkManager.WhisperToFriend(confirmed.targetid);

        if (status.online) {
            onlineFriendCount++;
        }

        Callboard.Show(43, confirmed.info.name);

        FriendStatus request = null;
        for (int i = 0, len = friendRequests.Count; i < len; ++i) {
            if (friendRequests[i].roleid == confirmed.targetid) {
                request = friendRequests[i];
                friendRequests.RemoveAt(i); break;
            }
        }

        if (request != null && onRequestListChanged != null) {
            onRequestListChanged(request, false);
        }

        if (onFriendListChanged != null) {
            onFriendListChanged(status, true);
        }
    }

    /// <summary>
    /// Drops the pending request from the refusing target if there is one, then shows the notice
    /// whether or not a request was found.
    /// </summary>
    public static void Response(ScRequestRefused refused) {
        for (int i = 0, len = friendRequests.Count; i < len; ++i) {
            if (friendRequests[i].roleid == refused.targetid) {
                FriendStatus friend = friendRequests[i];
                friendRequests.RemoveAt(i);

                if (onRequestListChanged != null) onRequestListChanged(friend, false);
                break;
            }
        }
        Callboard.Show(2, refused.info.name);
    }

#region 请求
    /// <summary>
    /// Checks locally first: an existing friend shows a notice and returns false without contacting
    /// the server. A return of true only means the request was sent.
    /// </summary>
    public static bool Request(int roleid) {
        foreach (FriendStatus friend in friendInfos) {
            if (friend.roleid == roleid) {
                Callboard.Show(32);
                return false;
            }
        }
        GsServer.Instance.Send(new Request(roleid));
        return true;
    }

    public static void Relieve(int roleid) {
        GsServer.Instance.Send(new RemoveBlackList(roleid));
    }

    public static void AddBlack(int roleid) {
        GsServer.Instance.Send(new AddBlackList(roleid));
    }

    public static void Request(string name) {
        GsServer.Instance.Send(new RequestByName(name));
    }

    /// <summary>
    /// Sends the refusal, then removes the first matching pending request locally without waiting
    /// for any reply.
    /// </summary>
    public static void Refuse(int roleid) {
        GsServer.Instance.Send(new CsRequestRefused(roleid));

        for (int i = 0; i < friendRequests.Count; ++i) {
            FriendStatus friend = friendRequests[i];
            if (friend.roleid == roleid) {
                friendRequests.RemoveAt(i);
                if (onRequestListChanged != null) onRequestListChanged(friend, false);
                return;
            }
        }
    }

    /// <summary>
    /// Sends one refusal per pending request, then clears the list and raises onRequestListChanged
    /// once with a null entry to signal that the whole list was reset.
    /// </summary>
    public static void RefuseAll() {
        for (int i = 0; i < friendRequests.Count; ++i) {
            FriendStatus friend = friendRequests[i];
            GsServer.Instance.Send(new CsRequestRefused(friend.roleid));
        }
        friendRequests.Clear();
        if (onRequestListChanged != null) onRequestListChanged(null, false);
    }

    public static void Confirm(int roleid) {
        GsServer.Instance.Send(new CsRequestConfirmed(roleid));
    }

#endregion
    public static void RequestDetailInfo(int roleid) {
        GsServer.Instance.Send(new CsRequestDetailInfo(roleid));
    }

    public static void Praise(int roleid) {
        GsServer.Instance.Send(new CsPraise(roleid));
    }

    public static bool isFriend(int roleid) {
        for (int i = 0, len = friendInfos.Count; i < len; ++i) {
            if (friendInfos[i].roleid == roleid) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sorts the live list in place with FriendStatus.CompareTo, putting online friends first, then
    /// higher vipstatus, then higher rank, and returns that same list.
    /// </summary>
    public static List<FriendStatus> getFriends() {
        friendInfos.Sort();
        return friendInfos;
    }

    /// <summary>
    /// Builds a new list on every access, so changes to the result do not touch friendInfos.
    /// </summary>
    public static List<FriendStatus> OnlineFriends {
        get {
            List<FriendStatus> onlines = new List<FriendStatus>();
            foreach (var item in friendInfos) {
                if (item.online) {
                    onlines.Add(item);
                }
            }
            return onlines;
        }
    }

    /// <summary>
    /// Builds a fresh set of online roleids on every access.
    /// </summary>
    public static HashSet<int> OnlineFriendSet {
        get {
            HashSet<int> friendSet = new HashSet<int>();
            foreach (var item in friendInfos) {
                if (item.online) friendSet.Add(item.roleid);
            }
            return friendSet;
        }
    }

    public static int FriendCount {
        get { return friendInfos.Count; }
    }

    public static List<FriendStatus> getBlacks() {
        return blackInfos;
    }

    public static List<FriendStatus> getFriendRequests() {
        return friendRequests;
    }

    public static bool HasRequest {
        get { return friendRequests.Count > 0; }
    }

    public static List<PraiseData> getPraises() {
        return praises;
    }

    public static FriendStatus getFriend(int roleid) {
        foreach (FriendStatus friend in friendInfos) {
            if (friend.roleid == roleid) {
                return friend;
            }
        }
        return null;
    }

    /// <summary>
    /// Maps each listed request result code to one notice; any other code shows nothing.
    /// </summary>
    public static void Process(ScRequestRet ret) {
        switch (ret.errcode) {
        case ScRequestRet.ERR_SUCCESS:
            Callboard.Show(114);
            break;
        case ScRequestRet.ERR_FULL_OTHER:
            Callboard.Show(140);
            break;
        case ScRequestRet.ERR_NOSUCH_USER:
            Callboard.Show(141);
            break;
        case ScRequestRet.ERR_BLACKLIST:
            Callboard.Show(142);
            break;
        case ScRequestRet.ERR_ALREADY_FRIEND:
            Callboard.Show(143);
            break;
        case ScRequestRet.ERR_FULL_SELF:
            Callboard.Show(144);
            break;
        case ScRequestRet.ERR_ALREADY_ASKED:
            Callboard.Show(145);
            break;
        }
    }

    /// <summary>
    /// Codes 1 and 0 each show their own notice; any other code shows nothing.
    /// </summary>
    public static void Process(ScPraiseRet ret) {
        switch (ret.retcode) {
        case 1:
            Callboard.Show(113);
            break;
        case 0:
            Callboard.Show(112);
            break;
        }
    }

    /// <summary>
    /// Forwards each offline message to TalkManager in list order.
    /// </summary>
    public static void Response(ScOfflineFriendMessage msg) {
        foreach (var item in msg.messages) {
            TalkManager.Response(item);
        }
    }

    /// <summary>
    /// Removes only the first blacklist entry with this roleid and raises no onBlackListChanged
    /// event.
    /// </summary>
    private static void RemoveFromBlack(int roleid) {
        for (int i = 0, len = blackInfos.Count; i < len; ++i) {
            if (blackInfos[i].roleid == roleid) {
                blackInfos.RemoveAt(i);
                break;
            }
        }
    }
}
