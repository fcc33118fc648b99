/*
 * Keeps the local player's guild state on the client and reacts to the server's guild messages.
 * The outbound methods only send a Cs message through GsServer.Instance.Send. Apart from storing a
 * search key or a throttle time, they leave local state alone. Each reply arrives through one of
 * the overloaded Response methods, which updates the static fields and raises the matching event
 * for the UI. GetRequests and SortOnlineRoles rebuild their cached lists only after a Response has
 * set a dirty flag. Initialize resets most of the state, and setting SocietyInfo to null also
 * empties the members and join requests.
 */
using System;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.user;
using com.syvanex.society;
using UnityEngine;

/// <summary>
/// 行会数据管理
/// </summary>
public static class SocietyManager
{
    #region Public Const Field

    /// <summary>
    /// 副会长和长老职位限制
    /// </summary>
    public const int ClanJobSeat = 3;

    /// <summary>
    /// 工会职位类型数(不包含团长)
    /// </summary>
    public const int ClanJobs = 5;

    #endregion

    #region Static Event

    /// <summary>
    /// 公告更改事件
    /// </summary>
    public static event Action<string> onNoticeChanged;

    /// <summary>
    /// 踢出公会事件
    /// </summary>
    public static event Action onKickout;
    
    /// <summary>
    /// 行会成员社团发生了变化, 重新登录时依然会触发
    /// </summary>
    public static event Action onSocietyChanged;
    /// <summary>
    /// 请求列表变化
    /// </summary>
    public static event Action onRequestChanged;

    /// <summary>
    /// 页面切换
    /// </summary>
    public static event Action onPageChanged;

    /// <summary>
    /// 行会成员页面返回事件
    /// </summary>
    public static event Action MemberPageChanged;

    /// <summary>
    /// 行会列表返回事件
    /// </summary>
    public static event Action ClanPageChanged;

    /// <summary>
    /// 行会在线成员变化
    /// </summary>
    public static event Action OnlineRoleChanged;

    /// <summary>
    /// 行会职务变更事件
    /// </summary>
    public static event Action DutyChanged;

    /// <summary>
    /// 行会挑战数据请求返回通知
    /// </summary>
    public static event Action ChallengeInfoChanged;

    /// <summary>
    /// 无限贡献周数据返回事件
    /// </summary>
    public static event Action LastWeekInfoChanged;

    /// <summary>
    /// 查排名个人数据返回事件
    /// </summary>
    public static event Action EndlessRoleInfoChanged;

    /// <summary>
    /// 查排名行会数据返回事件
    /// </summary>
    public static event Action EndlessFactionInfoChanged;

    /// <summary>
    /// 军资点变化事件
    /// </summary>
    public static event Action SocietyBillChanged;

    /// <summary>
    /// 兑换成功事件
    /// </summary>
    public static event Action<int> ExchangeSuccess;

    #endregion

    #region Static Field

    /// <summary>
    /// 行会在线数据变化时, 脏状态
    /// </summary>
    private static bool sortOnlineDirty = true;

    /// <summary>
    /// 请求脏?
    /// </summary>
    private static bool requestDirty;

    #region The member of the guild

    /// <summary>
    /// 行会信息s
    /// </summary>
    private static ScSocietyInfo societyInfo;

    /// <summary>
    /// 行会请求列表
    /// </summary>
    private static Dictionary<int, Property> requests = new Dictionary<int, Property>();

    /// <summary>
    /// 查询页面的行会成员
    /// </summary>
    private static ScMemberList memberlist;

    /// <summary>
    /// 查询行会返回的页面
    /// </summary>
    public static ScSocietyList SocietyPage
    {
        // Assigned only by Response(ScSocietyList), and only when that list reports at least one
        // page. It stays null until then, and ClanPage reads it without a null check.
        get; 
        private set;
    }

    #region Work as cache

    /// <summary>
    /// 行会成员
    /// </summary>
    private static readonly BetterList<FriendStatus> mMembers = new BetterList<FriendStatus>();

    /// <summary>
    /// 行会请求
    /// </summary>
    private static readonly List<FriendStatus> mRequests = new List<FriendStatus>();

    /// <summary>
    /// 在线成员
    /// </summary>
    private static readonly Dictionary<int, OnlineChatRoleInfo> onlineRoles = new Dictionary<int, OnlineChatRoleInfo>();

    /// <summary>
    /// 自己的无限贡献信息
    /// </summary>
    private static readonly ScSelfSocietyInfo selfInfo = new ScSelfSocietyInfo();

    /// <summary>
    /// VIP等级排序之后的成员
    /// </summary>
    private static readonly List<OnlineChatRoleInfo> sortOnlineRoles = new List<OnlineChatRoleInfo>();

    //战绩信息
    /// <summary>
    /// 挑战行会BOSS数据
    /// </summary>
    public static ScSocietyChallegeInfo ChallengeInfo
    {
        // Replaced whole on each Response(ScSocietyChallegeInfo) and set back to null by
        // Initialize.
        get;
        private set;
    }

    /// <summary>
    /// 上周军团个人无限战斗贡献排行
    /// </summary>
    public static ScEndlessRoleRank EndlessRoleRank
    {
        // Replaced whole on each Response(ScEndlessRoleRank) and set back to null by Initialize.
        get;
        private set;
    }

    /// <summary>
    /// 无限数据, 排行榜, 军团无限排行
    /// </summary>
    public static ScEndlessFactionRank EndlessFactionRank
    {
        // Replaced whole on each Response(ScEndlessFactionRank) and set back to null by
        // Initialize.
        get;
        private set;
    }

    /// <summary>
    /// 主角Id, 玩家目标Id
    /// </summary>
    public static int RoleId
    {
        // Holds the id passed to the latest GetRolePageByRoleId call. It keeps that value until
        // ClearEndlessSearch runs, even after the reply has arrived.
        get;
        private set;
    }

    /// <summary>
    /// 玩家名称
    /// </summary>
    public static string RoleName
    {
        // Holds the name passed to the latest GetRolePageByName call until ClearEndlessSearch
        // runs.
        get;
        private set;
    }

    /// <summary>
    /// 行会名称
    /// </summary>
    public static string ClanName
    {
        // Holds the name passed to the latest GetClanPageByName call until ClearEndlessSearch
        // runs.
        get;
        private set;
    }

    /// <summary>
    /// 清楚搜索标志
    /// </summary>
    public static void ClearEndlessSearch()
    {
        // Resets only the three ranking search keys. SearchClanName, used by the guild list
        // search, is left as it is.
        RoleId = 0;
        RoleName = string.Empty;
        ClanName = string.Empty;
    }

    #endregion

    #endregion

    #region The member of the page

    /// <summary>
    /// 行会名字
    /// </summary>
    public static string SearchClanName = string.Empty;

    #endregion

    /// <summary>
    /// 军资点
    /// </summary>
    public static int SocietyBill;

    /// <summary>
    /// 两次请求战绩界面的时间间隔
    /// </summary>
    public static float PreviousTime = float.MinValue;

    #endregion

    /// <summary>
    /// 获取成员页面页数
    /// </summary>
    public static int MemberPageIndex
    {
        // Returns page 1 while no member page has arrived, for example right after Initialize sets
        // memberlist to null.
        get { return memberlist != null ? memberlist.pageindex : 1; }
    }

    /// <summary>
    /// 成员页面总页数
    /// </summary>
    public static int MemberPageTotal
    {
        // Returns a total of one page while no member page has arrived, so a pager shows "1 of 1"
        // instead of failing.
        get { return memberlist != null ? memberlist.totalpage : 1; }
    }

    /// <summary>
    /// 行会成员排序类型  1个人战斗力 2职务等级
    /// </summary>
    public static int MemberRankType
    {
        // Falls back to 2 when no member page exists, which matches the default type argument of
        // RequestPageMember.
        get { return memberlist != null ? memberlist.ranktype : 2; }
    }

    /// <summary>
    /// 行会成员请求
    /// </summary>
    public static LinkedList<SocietyRoleInfo> MemberPage
    {
        // Has no null check, so callers must know that a member page has arrived. AsignAdmin,
        // RemoveDuty and RemoveMember each test memberlist before reading this.
        get { return memberlist.societylist; }
    }

    /// <summary>
    /// 获取行会页面页数
    /// </summary>
    public static int ClanPageIndex
    {
        // Returns page 1 while no guild list has been received.
        get { return SocietyPage != null ? SocietyPage.pageindex : 1; }
    }

    /// <summary>
    /// 获取行会总页数
    /// </summary>
    public static int ClanPageTotal
    {
        // Returns a total of one page while no guild list has been received.
        get { return SocietyPage != null ? SocietyPage.totalpage : 1; }
    }

    /// <summary>
    /// 返回请求到的行会信息
    /// </summary>
    public static LinkedList<SocietyBriefInfo> ClanPage
    {
        // Dereferences SocietyPage directly, so it is only usable after Response(ScSocietyList)
        // has stored a list with at least one page.
        get { return SocietyPage.societylist; }
    }

    /// <summary>
    /// 行会战信息
    /// </summary>
    public static ScSocietyInfo SocietyInfo
    {
        get
        {
            return societyInfo;
        }
        // Setting null also empties the cached members, the raw request dictionary and the built
        // request list. Initialize, quitting and being kicked all go through this path. Writing
        // the societyInfo field directly would skip this cleanup.
        private set
        {
            societyInfo = value;
            if (null == societyInfo)
            {
                //没有帮会清除所有信息
                mMembers.Clear();
                requests.Clear();
                mRequests.Clear();
            }
        }
    }

    /// <summary>
    /// 获取自己所在行会等级
    /// </summary>
    public static int ClanRank
    {
        // Returns 0 when the player has no guild. Any loaded guild reports its own level.
        get { return SocietyInfo != null ?SocietyInfo.level:0; }       
    }

    /// <summary>
    ///  无限贡献信息
    /// </summary>
    public static ScSelfSocietyInfo SelfSocietyInfo
    {
        get
        {
            return selfInfo;
        }
    }

    /// <summary>
    /// 工会的在线信息
    /// </summary>
    public static Dictionary<int, OnlineChatRoleInfo> OnlineRoles
    {
        get
        {
            return onlineRoles;
        }
    }

    /// <summary>
    /// 社团排序
    /// </summary>
    public static List<OnlineChatRoleInfo> SortOnlineRoles
    {
        get
        {
            // Returns the same list instance on every call until a Response marks it dirty. A
            // caller that modifies the returned list therefore alters the cache itself.
            if (!sortOnlineDirty)
            {
                return sortOnlineRoles;
            }

            // The flag is cleared before the rebuild, and the next online-member Response sets it
            // again.
            sortOnlineDirty = false;
            sortOnlineRoles.Clear();
            foreach (KeyValuePair<int, OnlineChatRoleInfo> pair in onlineRoles)
            {
                sortOnlineRoles.Add(pair.Value);
            }
            // Sorting with CompareOnlineRole puts the highest VIP level first.
            sortOnlineRoles.Sort(CompareOnlineRole);
            return sortOnlineRoles;
        }
    }

    /// <summary>
    /// 社团信息等级比较
    /// </summary>
    /// <param name="role1">第一个社团信息</param>
    /// <param name="role2">第二个社团信息</param>
    /// <returns>等级比较</returns>
    private static int CompareOnlineRole(OnlineChatRoleInfo role1, OnlineChatRoleInfo role2)
    {
        // Orders by viplevel descending, then by rank descending. For VIP 5 against VIP 3, the
        // result is 2, the method returns -2, and role1 comes first. For equal VIP with rank 1
        // against rank 4, it returns 4-1=3, so role2 with rank 4 comes first.
        int result = role1.viplevel - role2.viplevel;
        if (0 != result)
        {
            return -result;
        }

        return role2.rank - role1.rank;
    }

    /// <summary>
    /// 军团职位
    /// </summary>
    /// <param name="job">职位</param>
    /// <returns>职位数量</returns>
    public static int GetJobSeat(int job)
    {
        // Job 0 is the leader with a single seat. Job 6 is the plain-member value that RemoveDuty
        // writes, and its seat count is the guild capacity. Duties 1 to 5 each get one seat for
        // every five guild levels, capped at ClanJobSeat, and duty k opens at level k. For job 2
        // at level 1, (1+5-2)/5 = 0 seats. For job 1 at level 7, 11/5 = 2 seats. For job 1 at
        // level 20, 24/5 = 4, which is clamped to 3. Any job other than 0 or 6 reads
        // societyInfo.level, so a guild must be loaded.
        switch (job)
        {
            case 0:
                return 1;
            case 6:
                return societyInfo.capacity;
            default:
                return Mathf.Clamp((societyInfo.level + ClanJobs - job) / ClanJobs, 0, ClanJobSeat);
        }
    }

    /// <summary>
    /// 副会长
    /// </summary>
    public static int AssistantSeat
    {
        // Duty numbers 1 to 5 follow the same order as the admintype cases in AsignAdmin and the
        // five duty dictionaries.
        get { return GetJobSeat(1); }
    }

    /// <summary>
    /// 秘书
    /// </summary>
    public static int SecretarySeat
    {
        get { return GetJobSeat(2); }
    }

    /// <summary>
    /// 指挥官
    /// </summary>
    public static int CommanderSeat
    {
        get { return GetJobSeat(3); }
    }

    /// <summary>
    /// 联络官
    /// </summary>
    public static int MonitorSeat
    {
        get { return GetJobSeat(4); }
    }

    /// <summary>
    /// 外交官
    /// </summary>
    public static int DiplomacySeat
    {
        get { return GetJobSeat(5); }
    }

    /// <summary>
    /// 当前空缺职位
    /// </summary>
    /// <param name="job">职位</param>
    public static int GetEmptyJob(int job)
    {
        // Subtracts the current holders from the seats that GetJobSeat allows. For job 0 the
        // result is always 1-1=0. Any other number compares membercount with capacity, so a
        // capacity of 30 with 25 members gives 5. The result is not clamped, so it turns negative
        // when there are more holders than seats.
        int currentCount = 0;
        switch (job)
        {
            case 0:
                currentCount = 1;
                break;
            case 1:
                currentCount = societyInfo.assistant.Count;
                break;
            case 2:
                currentCount = societyInfo.secretary.Count;
                break;
            case 3:
                currentCount = societyInfo.commander.Count;
                break;
            case 4:
                currentCount = societyInfo.monitor.Count;
                break;
            case 5:
                currentCount = societyInfo.diplomacy.Count;
                break;
            default:
                currentCount = societyInfo.membercount;
                break;
        }

        return GetJobSeat(job) - currentCount;
    }

    /// <summary>
    /// 是否是团长
    /// </summary>
    public static bool IsCaptain
    {
        // False when the player has no guild. Otherwise the answer depends on UserManager.isOwner
        // applied to the stored owner id.
        get { return societyInfo != null && UserManager.isOwner(societyInfo.owner); }
    }

    /// <summary>
    /// 是否是会长或副会长
    /// </summary>
    public static bool IsCaptainOrAssistant
    {
        get
        {
            if (societyInfo != null)
            {
                // Compares the current user's id with the owner and with the keys of the assistant
                // dictionary.
                int roleId = UserManager.GetUserId();
                return (roleId == societyInfo.owner || societyInfo.assistant.ContainsKey(roleId));
            }
            return false;
        }
    }

    /// <summary>
    /// 是否是会长或副会长或秘书
    /// </summary>
    public static bool IsCaptainOrAssistantOrSecretary
    {
        get
        {
            if (societyInfo != null)
            {
                int roleId = UserManager.GetUserId();
                // Adds the secretary dictionary to the owner and assistant checks made by
                // IsCaptainOrAssistant.
                return (roleId == societyInfo.owner || societyInfo.assistant.ContainsKey(roleId) || societyInfo.secretary.ContainsKey(roleId));
            }
            return false;
        }
    }

    /// <summary>
    /// 是否有特殊身份
    /// </summary>
    public static bool IsSpecial
    {
        get
        {
            if (societyInfo != null)
            {
                int roleId = UserManager.GetUserId();
                // True if the user is the owner or is a key in any of the five duty dictionaries.
                return (roleId == societyInfo.owner || societyInfo.assistant.ContainsKey(roleId) ||
                        societyInfo.secretary.ContainsKey(roleId) || societyInfo.commander.ContainsKey(roleId) ||
                        societyInfo.monitor.ContainsKey(roleId)|| societyInfo.diplomacy.ContainsKey(roleId));
            }
            return false;
        }
    }

    /// <summary>
    /// 是否是加入的行会
    /// </summary>
    /// <param name="clanid">行会编号</param>
    public static bool IsMyClan(int clanid)
    {
        // A missing guild counts as not matching, so any clanid returns false then.
        return societyInfo != null && (societyInfo.id == clanid);
    }

    /// <summary>
    /// 图标
    /// </summary>
    public static int GetIcon()
    {
        // Falls back to icon 1 only when the player has no guild. A loaded icon value is returned
        // unchanged.
        return SocietyInfo != null ? SocietyInfo.icon : 1;
    }

    /// <summary>
    /// 旗帜
    /// </summary>
    public static int GetFlag()
    {
        // Also falls back to flag 1 when a loaded guild has a flag of 0 or less. The icon getter
        // does not do this.
        return societyInfo != null ? (societyInfo.flag > 0 ? societyInfo.flag : 1) : 1;
    }

    /// <summary>
    /// 行会成员
    /// </summary>
    /// <returns>行会成员</returns>
    public static int GetMemberCount()
    {
        // Requires a loaded guild, because societyInfo is read without a null check.
        return societyInfo.membercount;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public static void Initialize()
    {
        // Goes through the SocietyInfo setter, so members and requests are cleared along with the
        // guild. Resetting PreviousTime to float.MinValue lets the next RequestChallengeInfo send
        // immediately. SocietyBill, SelfSocietyInfo, SocietyPage and the search names are not
        // reset here.
        SocietyInfo = null;
        memberlist = null;
        onlineRoles.Clear();
        TalkManager.ClearGuildMsgs();
        ChallengeInfo = null;
        EndlessRoleRank = null;
        EndlessFactionRank = null;
        PreviousTime = float.MinValue;
        exchangedToday.Clear();
    }

    /// <summary>
    /// 获取请求
    /// </summary>
    /// <returns>请求</returns>
    public static List<FriendStatus> GetRequests()
    {
        // Rebuilds mRequests from the requests dictionary only when a Response has set
        // requestDirty. Otherwise it returns the same cached list instance.
        if (!requestDirty)
        {
            return mRequests;
        }

        mRequests.Clear();
        foreach (KeyValuePair<int, Property> pair in requests)
        {
            // Requests with a non-empty teamname are left out of this list. They still count
            // toward HasRequest, which reads the dictionary directly.
            if (!string.IsNullOrEmpty(pair.Value.teamname))
            {
                continue;
            }

            FriendStatus friendStatus = new FriendStatus()
                {
                    roleid = pair.Key,
                    property = pair.Value
                };

            mRequests.Add(friendStatus);
        }
        // Cleared after the rebuild, so repeated calls reuse the list until the next change to the
        // requests.
        requestDirty = false;
        return mRequests;
    }

    /// <summary>
    /// 是否有请求
    /// </summary>
    public static bool HasRequest
    {
        // Counts the raw dictionary, including entries that GetRequests filters out.
        get { return requests.Count > 0; }
    }

    /// <summary>
    /// 响应行会成员的公告更新
    /// </summary>
    /// <param name="changeNotice">公告更新</param>
    public static void Response(ChangeNotice changeNotice)
    {
        // The new notice is written into SocietyInfo only when a listener is subscribed. Without
        // one, the cached notice keeps its old text. This path also assumes a guild is loaded.
        if (null != onNoticeChanged)
        {
            SocietyInfo.notice = changeNotice.info;
            onNoticeChanged(changeNotice.info);
        }
    }

    /// <summary>
    /// 响应职位任命
    /// </summary>
    /// <param name="sign">workresponse</param>
    public static void AsignAdmin(ScAdminAsign sign)
    {
        // RemoveDuty runs first, with notice off, so the member holds at most one duty and
        // DutyChanged fires only once, at the end. An admintype outside 1 to 5 leaves the member
        // with no duty at all.
        if (null != SocietyInfo)
        {
            RemoveDuty(sign.id, false);
            switch (sign.admintype)
            {
                case 1:
                    SocietyInfo.assistant[sign.id] = sign.name;
                    break;
                case 2:
                    SocietyInfo.secretary[sign.id] = sign.name;
                    break;
                case 3:
                    SocietyInfo.commander[sign.id] = sign.name;
                    break;
                case 4:
                    SocietyInfo.monitor[sign.id] = sign.name;
                    break;
                case 5:
                    SocietyInfo.diplomacy[sign.id] = sign.name;
                    break;
            }

            // Keeps the cached member page in step, so an open member list shows the new job
            // number without asking the server again.
            if (null != memberlist)
            {
                foreach (SocietyRoleInfo societyRoleInfo in MemberPage)
                {
                    if (societyRoleInfo.roleid == sign.id)
                    {
                        societyRoleInfo.job = sign.admintype;
                        break;
                    }
                }
            }

            if (null != DutyChanged)
            {
                DutyChanged();
            }
        }
    }

    #region The Action of Own Society

    /// <summary>
    /// 响应加入行会请求
    /// </summary>
    /// <param name="alowJsJoinRet">alowJsJoinRet</param>
    public static void Response(ScAlowJoinRet alowJsJoinRet)
    {
        // Only retcode 0 removes the accepted applicant and refreshes the request list. Codes 1 to
        // 3 show specific messages, and any other code shows a generic one.
        switch (alowJsJoinRet.retcode)
        {
            case 0:
            {
                requests.Remove(alowJsJoinRet.id);
                requestDirty = true;
                if (null != onRequestChanged)
                {
                    onRequestChanged();
                }
                break;
            }
            case 1:
                Callboard.Show(622);
                break;
            case 2:
                Callboard.Show(623);
                break;
            case 3:
                Callboard.Show(624);
                break;
            default:
                Callboard.Show(17);
                break;
        }
    }

    /// <summary>
    /// 响应创建
    /// </summary>
    /// <param name="ret">ret</param>
    public static void Response(ScCreateRet ret)
    {
        // Codes -9 and -10 first show their specific message and then also the generic failure 19.
        // A failed creation therefore shows two messages, while success shows only 18.
        switch (ret.retcode)
        {
            case -9:
                Callboard.Show(134);
                break;
            case -10:
                Callboard.Show(133);
                break;
        }
        Callboard.Show(0 == ret.retcode ? 18 : 19);
    }

    /// <summary>
    /// 响应加入行会
    /// </summary>
    /// <param name="joinRet">joinRet</param>
    public static void Response(ScJoinRet joinRet)
    {
        // Retcodes other than 0, 1 and 3 show nothing.
        switch (joinRet.retcode)
        {
            case 1:
                //等级不合法
                Callboard.Show(110);
                break;
            case 3:
                //自动审核
                Callboard.Show(21);
                break;
            case 0:
                //加入
                Callboard.Show(20);
                break;
        }
    }

    /// <summary>
    /// 响应踢人结果
    /// </summary>
    /// <param name="kickoutRet">kickoutRet</param>
    public static void Response(ScKickoutRet kickoutRet)
    {
        // A successful kick shows nothing here, because the member is removed when the Kickout
        // notice arrives.
        if (kickoutRet.retcode != 0)
        {
            Callboard.Show(22);
        }
    }

    /// <summary>
    /// 响应新成员加入
    /// </summary>
    /// <param name="newMemberJoin">newMemberJoin</param>
    public static void Response(ScNewMemberJoin newMemberJoin)
    {
        // Drops the new member's pending request if one exists. Both events fire even when no
        // request was found. The member count and the member page are not changed here.
        Property info;
        if (requests.TryGetValue(newMemberJoin.id, out info))
        {
            requests.Remove(newMemberJoin.id);
            requestDirty = true;
        }

        if (null != onSocietyChanged)
        {
            onSocietyChanged();
        }

        if (null != onRequestChanged)
        {
            onRequestChanged();
        }
    }

    /// <summary>
    /// 响应新请求
    /// </summary>
    /// <param name="newMemberRequest">newMemberRequest</param>
    public static void Response(ScNewMemberRequest newMemberRequest)
    {
        // A repeated request from the same role overwrites the earlier entry instead of adding a
        // second one.
        requests[newMemberRequest.id] = newMemberRequest.prop;
        requestDirty = true;
        if (null != onRequestChanged)
        {
            onRequestChanged();
        }
    }

    /// <summary>
    /// 响应成员上线
    /// </summary>
    /// <param name="onlineStateChange">onlineStateChange</param>
    public static void Response(ScOnlineStateChange onlineStateChange)
    {
        // Only an offline change (online == 0) removes the role. Coming online adds nothing,
        // because additions arrive through Response(ScOnlineChatAdd). The event fires in both
        // cases.
        if (0 == onlineStateChange.online)
        {
            onlineRoles.Remove(onlineStateChange.id);
            sortOnlineDirty = true;
        }

        if (null != OnlineRoleChanged)
        {
            OnlineRoleChanged();
        }
    }

    /// <summary>
    /// 响应成员退出
    /// </summary>
    /// <param name="quit">退出信息</param>
    public static void Response(ScQuit quit)
    {
        // When UserManager.isOwner accepts the quitting id, the whole local guild is dropped.
        // Otherwise only that member is removed. The duty removal raises DutyChanged only in the
        // second case.
        bool isCaptain = UserManager.isOwner(quit.id);
        RemoveDuty(quit.id, !isCaptain);


        string memberName = isCaptain ? TextPool.GetConcept(80) : quit.name;
        if (isCaptain)
        {
            // Setting null empties members and requests. The request event then refreshes the UI,
            // guild chat is cleared, SocialWindow is loaded and the contribution figures are
            // zeroed. The method returns before onSocietyChanged.
            SocietyInfo = null;
            if (null != onRequestChanged)
            {
                onRequestChanged();
            }

            TalkManager.ClearGuildMsgs();
            WindowMgr.LoadWindow("SocialWindow");

            selfInfo.contripoint = selfInfo.rankinsociety = 0;
            return;
        }
        
        // RemoveMember lowers the member count only when a member page is cached. After that,
        // onSocietyChanged and notice 109 with the member's name follow.
        RemoveMember(quit.id);
        if (null != onSocietyChanged)
        {
            onSocietyChanged();
        }
        Callboard.Show(109, new[] { memberName });
    }

    /// <summary>
    /// 响应行会数据
    /// </summary>
    /// <param name="societyinfo">societyinfo</param>
    public static void Response(ScSocietyInfo societyinfo)
    {
        // Replaces the whole guild record. A null record passes through the setter and clears
        // members and requests.
        SocietyInfo = societyinfo;
        if (null != onSocietyChanged)
        {
            onSocietyChanged();
        }
    }

    /// <summary>
    /// 响应行会列表
    /// </summary>
    /// <param name="societyList">societyList</param>
    public static void Response(ScSocietyList societyList)
    {
        // A totalpage below 1 means an empty result. The method shows message 500 and keeps the
        // previously stored page, so neither page event fires.
        if (societyList.totalpage < 1)
        {
            Callboard.Show(500);
            return;
        }

        // Stored before the events are raised, so handlers of both onPageChanged and
        // ClanPageChanged can already read ClanPage.
        SocietyPage = societyList;
        if (null != onPageChanged)
            onPageChanged();
        if (null != ClanPageChanged)
            ClanPageChanged();
    }

    /// <summary>
    /// 响应请求列表
    /// </summary>
    /// <param name="joinList">joinList</param>
    public static void Response(ScJoinList joinList)
    {
        // Takes the message's own dictionary by reference. Later accept, refuse and join replies
        // remove entries from that same object.
        requests = joinList.requests;
        requestDirty = true;
        if (null != onRequestChanged)
        {
            onRequestChanged();
        }
    }

    /// <summary>
    /// 响应踢出通知
    /// </summary>
    /// <param name="kickout">kickout</param>
    public static void Response(Kickout kickout)
    {
        // RemoveDuty runs with notice off, so no DutyChanged event fires. When isOwner accepts the
        // kicked id, the local guild is dropped and SocialWindow is loaded, just as in the quit
        // path. Otherwise the member is removed, message 24 is shown and onKickout is raised.
        RemoveDuty(kickout.id);
        if (!UserManager.isOwner(kickout.id))
        {
            RemoveMember(kickout.id);
            Callboard.Show(24, new[] { kickout.name });
            if (null != onKickout)
            {
                onKickout();
            }
        }
        else
        {
            SocietyInfo = null;
            TalkManager.ClearGuildMsgs();
            WindowMgr.LoadWindow("SocialWindow");
        }
    }

    /// <summary>
    /// 撤职
    /// </summary>
    /// <param name="remove">remove</param>
    public static void Response(ScRemoveAsign remove)
    {
        // Removing a duty announces the change through DutyChanged and sets the member's page
        // entry to plain job 6.
        RemoveDuty(remove.id, true);
    }

    /// <summary>
    /// 拒绝某人
    /// </summary>
    /// <param name="refuseJoin">refuseJoin</param>
    public static void Response(CsRefuseJoin refuseJoin)
    {
        // Shows message 25 with the applicant's name only when the request is still present. The
        // request event fires either way.
        Property info;
        if (requests.TryGetValue(refuseJoin.id, out info))
        {
            Callboard.Show(25, new[] { info.name });
            requests.Remove(refuseJoin.id);
            requestDirty = true;
        }

        if (null != onRequestChanged)
        {
            onRequestChanged();
        }
    }

    /// <summary>
    /// 响应拒绝请求
    /// </summary>
    /// <param name="refuseJoin">refuseJoin</param>
    public static void Response(ScRefuseJoin refuseJoin)
    {
        // Shown to the applicant, with the name of the guild that refused.
        Callboard.Show(26, new object[] { refuseJoin.societyname});
    }

    /// <summary>
    /// 响应拒绝请求返回
    /// </summary>
    /// <param name="refuseJoinRet">refuseJoinRet</param>
    public static void Response(ScRefuseJoinRet refuseJoinRet)
    {
        // On success the refused applicant's request is dropped and message 24 is shown. Any
        // failure reuses message 22, the same one shown for a failed kick.
        if (0 == refuseJoinRet.retcode)
        {
            Property info;
            if (requests.TryGetValue(refuseJoinRet.roleid, out info))
            {
                Callboard.Show(24, new[] { info.name });
                requests.Remove(refuseJoinRet.roleid);
                requestDirty = true;
            }

            if (null != onRequestChanged)
            {
                onRequestChanged();
            }
        }
        else
        {
            Callboard.Show(22);
        }
    }

    /// <summary>
    /// 被行会接收
    /// </summary>
    /// <param name="core">行会信息</param>
    public static void Response(ScJoinedBySociety core)
    {
        // queueDialog may return null, and in that case the icon and name are simply not set.
        GuildAcceptDialog dialog = (GuildAcceptDialog)DialogMgr.queueDialog("GuildAccept", false);
        if (null != dialog)
        {
            dialog.iconId = core.societyicon;
            dialog.guildName = core.societyname;
        }
    }

    /// <summary>
    /// 响应行会成员页面
    /// </summary>
    /// <param name="member">成员页面</param>
    public static void Response(ScMemberList member)
    {
        // The new page replaces the old one whole, so earlier local job edits and removals are
        // discarded.
        memberlist = member;
        if (null != MemberPageChanged)
        {
            MemberPageChanged();
        }
    }

    /// <summary>
    /// 响应在线成员列表
    /// </summary>
    /// <param name="roles">在线成员</param>
    public static void Response(ScOnlineChatRoleList roles)
    {
        // Rebuilds the dictionary from scratch. Dictionary.Add throws if the list repeats a
        // roleid, so each role may appear only once in the list.
        sortOnlineDirty = true;
        onlineRoles.Clear();
        foreach (OnlineChatRoleInfo roleInfo in roles.list)
        {
            onlineRoles.Add(roleInfo.roleid, roleInfo);
        }

        if (null != OnlineRoleChanged)
        {
            OnlineRoleChanged();
        }
    }

    /// <summary>
    /// 响应在线成员信息变化
    /// </summary>
    /// <param name="change">变化信息</param>
    public static void Response(ScOnlineChatRoleListChange change)
    {
        // Updates only roles that are already online. An unknown role is ignored, although the
        // cache is still marked dirty and the event still fires.
        sortOnlineDirty = true;
        if (onlineRoles.ContainsKey(change.changedroleinfo.roleid))
        {
            onlineRoles[change.changedroleinfo.roleid] = change.changedroleinfo;
        }

        if (null != OnlineRoleChanged)
        {
            OnlineRoleChanged();
        }
    }

    /// <summary>
    /// 响应在线成员移除
    /// </summary>
    /// <param name="remove">remove</param>
    public static void Response(ScOnlineChatRemove remove)
    {
        // Does nothing when the role is not online, so no event fires for a repeated removal.
        if (onlineRoles.ContainsKey(remove.role))
        {
            sortOnlineDirty = true;
            onlineRoles.Remove(remove.role);
            if (null != OnlineRoleChanged)
            {
                OnlineRoleChanged();
            }
        }
    }

    /// <summary>
    /// 响应在线成员添加
    /// </summary>
    /// <param name="add">add</param>
    public static void Response(ScOnlineChatAdd add)
    {
        // The indexer adds a new role or replaces an existing entry, so a repeated add does not
        // throw.
        sortOnlineDirty = true;
        onlineRoles[add.changedroleinfo.roleid] = add.changedroleinfo;
        if (null != OnlineRoleChanged)
        {
            OnlineRoleChanged();
        }
    }

    /// <summary>
    /// 响应行会扩容
    /// </summary>
    /// <param name="enlarge">enlarge</param>
    public static void Response(ScEnlargeCapacity enlarge)
    {
        // Ignored when no guild is loaded or when the message is for another guild. Only the
        // captain sees the success notice, but every member's capacity is updated.
        if (null != societyInfo && societyInfo.id == enlarge.societyid)
        {
            societyInfo.capacity = enlarge.capacity;
            if (IsCaptain)
            {
                Callboard.Show(504);
            }

            if (null != onSocietyChanged)
            {
                onSocietyChanged();
            }
        }
    }

    /// <summary>
    /// 行会扩容失败
    /// </summary>
    /// <param name="failed">failed</param>
    public static void Response(ScEnlargeCapacityFailed failed)
    {
        // Retcodes other than 1 and 2 show nothing.
        switch (failed.retcode)
        {
            case 1:
                Callboard.Show(30);
                break;
            case 2:
                Callboard.Show(497);
                break;
        }
    }

    /// <summary>
    /// 响应自己的贡献信息
    /// </summary>
    /// <param name="info">info</param>
    public static void Response(ScSelfSocietyInfo info)
    {
        // Copies the two fields into the long-lived selfInfo object instead of replacing it.
        // References obtained earlier from SelfSocietyInfo therefore see the new values.
        selfInfo.contripoint = info.contripoint;
        selfInfo.rankinsociety = info.rankinsociety;
        if (null != onSocietyChanged)
        {
            onSocietyChanged();
        }
    }

    /// <summary>
    /// 获取在线成员
    /// </summary>
    /// <param name="roleid">角色ID</param>
    /// <returns>在线成员, 不在线返回null</returns>
    public static OnlineChatRoleInfo GetOnlineMember(int roleid)
    {
        OnlineChatRoleInfo info;
        // Returns null for roles that are not in the online dictionary.
        return onlineRoles.TryGetValue(roleid, out info) ? info : null;
    }

    /// <summary>
    /// 移除职务
    /// </summary>
    /// <param name="roleid">角色ID</param>
    /// <param name="notice">是否通知</param>
    private static void RemoveDuty(int roleid, bool notice = false)
    {
        // Without a guild nothing changes, and the member page is not touched either.
        if (null == societyInfo)
        {
            return;
        }

        // Checks all five duty dictionaries instead of stopping at the first match, so a role
        // listed under several duties loses all of them.
        if (societyInfo.assistant.ContainsKey(roleid))
        {
            societyInfo.assistant.Remove(roleid);
        }

        if (societyInfo.secretary.ContainsKey(roleid))
        {
            societyInfo.secretary.Remove(roleid);
        }

        if (societyInfo.commander.ContainsKey(roleid))
        {
            societyInfo.commander.Remove(roleid);
        }

        if (societyInfo.monitor.ContainsKey(roleid))
        {
            societyInfo.monitor.Remove(roleid);
        }

        if (societyInfo.diplomacy.ContainsKey(roleid))
        {
            societyInfo.diplomacy.Remove(roleid);
        }

        if (null != memberlist)
        {
            foreach (SocietyRoleInfo societyRoleInfo in MemberPage)
            {
                if (societyRoleInfo.roleid == roleid)
                {
                    // Job 6 is the same value that GetJobSeat treats as a plain member.
                    societyRoleInfo.job = 6;
                    break;
                }
            }
        }

        // Callers pass false when they raise their own event, as AsignAdmin does.
        if (notice && null != DutyChanged)
        {
            DutyChanged();
        }
    }

    /// <summary>
    /// 移除成员
    /// </summary>
    /// <param name="roleid">角色ID</param>
    private static void RemoveMember(int roleid)
    {
        // Returns early when no member page is cached, and in that case the member count is not
        // lowered.
        LinkedList<SocietyRoleInfo> members = null != memberlist ? MemberPage : null;
        if (null == members)
        {
            return;
        }

        SocietyRoleInfo target = null;
        foreach (SocietyRoleInfo societyRoleInfo in members)
        {
            if (societyRoleInfo.roleid == roleid)
            {
                target = societyRoleInfo;
                break;
            }
        }

        // The removal happens after the loop, because removing from a LinkedList inside its
        // foreach would invalidate the enumerator.
        if (null != target)
        {
            members.Remove(target);
        }

        // The count never drops below 1. A count of 1 stays at 1.
        societyInfo.membercount--;
        if (societyInfo.membercount < 1)
        {
            societyInfo.membercount = 1;
        }
    }

    #endregion

    #region Change The Captain

    /// <summary>
    /// 响应团长转换
    /// </summary>
    /// <param name="change">change</param>
    public static void Response(ScOwnerChanged change)
    {
        // Strips any duty from the new owner. DutyChanged is raised unless isOwner accepts the new
        // owner's id, and in that case the notice text uses concept 80 instead of the name.
        // Assigning owner requires a loaded guild.
        var isCaptain = UserManager.isOwner(change.roleid);
        RemoveDuty(change.roleid, !isCaptain);

        SocietyInfo.owner = change.roleid;

        string memberName = isCaptain ? TextPool.GetConcept(80) : change.name;
        Callboard.Show(27, new[] { memberName });

        if (null != onSocietyChanged)
        {
            onSocietyChanged();
        }
    }

    #endregion

    #region Change The Icon and Flag

    /// <summary>
    /// 修改图标同步
    /// </summary>
    /// <param name="change">ScChangeIcon</param>
    public static void Response(ScChangeIcon change)
    {
        // Updates the icon and flag together and ignores the message when the player has no guild.
        if (null != societyInfo)
        {
            societyInfo.icon = change.icon;
            societyInfo.flag = change.flag;
            if (null != onSocietyChanged)
            {
                onSocietyChanged();
            }
        }
    }

    /// <summary>
    /// 变更图标失败
    /// </summary>
    /// <param name="failed"></param>
    public static void Response(ScChangeIconFailed failed)
    {
        // Only retcode 1 shows a message.
        switch (failed.retcode)
        {
            case 1:
                Callboard.Show(568);
                break;
        }  
    }

    #endregion

    #region Global Method

    //行会操作
    #region The current guild

    /// <summary>
    /// 公告更新
    /// </summary>
    /// <param name="contentInfo">contentInfo</param>
    public static void ChangeNotice(string contentInfo)
    {
        // Like the other request methods, this only sends. The local notice changes when the
        // ChangeNotice echo reaches Response.
        GsServer.Instance.Send(new ChangeNotice(contentInfo));
    }

    #endregion

    /// <summary>
    /// 创建
    /// </summary>
    /// <param name="name">名称</param>
    /// <param name="icon">图标</param>
    /// <param name="flag">旗帜</param>
    /// <param name="type">类型</param>
    public static void Create(string name, int icon, int flag, int type = 0)
    {
        // The result arrives in Response(ScCreateRet), which shows messages only and does not load
        // a guild.
        GsServer.Instance.Send(new CsCreate(name, icon, flag, type));
    }

    /// <summary>
    /// 申请加入
    /// </summary>
    /// <param name="guildID">guildid</param>
    public static void Join(int guildID)
    {
        GsServer.Instance.Send(new CsJoinById(guildID));
    }

    /// <summary>
    /// 根据行会名字申请直接加入
    /// </summary>
    /// <param name="name">行会名字</param>
    public static void Join(string name)
    {
        GsServer.Instance.Send(new CsJoinByName(name));
    }

    /// <summary>
    /// 同意你吧
    /// </summary>
    /// <param name="roleid">角色ID</param>
    public static void AlowJoin(int roleid)
    {
        // Acceptance is confirmed by Response(ScAlowJoinRet), which removes the request on retcode
        // 0.
        GsServer.Instance.Send(new CsAlowJoin(roleid));
    }

    /// <summary>
    /// 拒绝请求
    /// </summary>
    /// <param name="roleid">角色ID</param>
    public static void Refuse(int roleid)
    {
        // The matching replies are Response(ScRefuseJoinRet) and Response(CsRefuseJoin), and both
        // remove the applicant's request.
        GsServer.Instance.Send(new CsRefuseJoin(roleid));
    }

    /// <summary>
    /// 自己退出
    /// </summary>
    public static void Quit()
    {
        // Local state is dropped only when the ScQuit notice for this player comes back.
        GsServer.Instance.Send(new CsQuit());
    }

    /// <summary>
    /// 请求加入列表
    /// </summary>
    public static void RequestJoinList()
    {
        GsServer.Instance.Send(new CsJoinList());
    }

    /// <summary>
    /// 请求行会列表
    /// </summary>
    /// <param name="page"></param>
    public static void SocietyList(int page)
    {
        GsServer.Instance.Send(new CsSocietyList(page));
    }

    /// <summary>
    /// 踢人
    /// </summary>
    /// <param name="roleid">角色ID</param>
    /// <param name="name">角色名称</param>
    public static void Kickout(int roleid, string name)
    {
        // Local removal waits for the Kickout notice.
        GsServer.Instance.Send(new Kickout(roleid, name));
    }

    /// <summary>
    /// 任职
    /// </summary>
    /// <param name="roleid">角色ID</param>
    /// <param name="type">类型 1副盟主 2秘书  3指挥官  4联络官 5外交官</param>
    public static void SignDuty(int roleid, int type)
    {
        // The type uses the same 1 to 5 numbering that AsignAdmin writes into the duty
        // dictionaries.
        GsServer.Instance.Send(new CsAdminAsign(roleid, type));
    }

    /// <summary>
    /// 降职
    /// </summary>
    /// <param name="roleid">角色ID</param>
    /// <param name="type">类型 1副盟主 2秘书  3指挥官  4联络官 5外交官</param>
    public static void RemoveDuty(int roleid, int type)
    {
        // This public overload takes an int type. Inside the class, a one-argument call or a bool
        // second argument resolves to the private overload that edits local state.
        GsServer.Instance.Send(new CsRemoveAdmin(roleid, type));
    }

    /// <summary>
    /// 是否有公会
    /// </summary>
    /// <returns>判断公会</returns>
    public static bool HasJoin()
    {
        // Only the presence of societyInfo decides this. Initialize, quitting and being kicked set
        // it to null.
        return null != societyInfo;
    }

    /// <summary>
    /// 请求页面行会成员
    /// </summary>
    /// <param name="page">页面ID</param>
    /// <param name="type">信息类型 2:贡献 ,1:战斗力</param>
    public static void RequestPageMember(int page, int type = 2)
    {
        GsServer.Instance.Send(new CsMemberList(page, type));
    }

    /// <param name="page">页面ID</param>
    public static void RequestPageClan(int page)
    {
        // Paging through the full list discards the name stored by GetSocietyPage.
        GsServer.Instance.Send(new CsSocietyList(page));
        SearchClanName = string.Empty;
    }

    /// <summary>
    /// 修改图标
    /// </summary>
    /// <param name="icon">id值</param>
    /// <param name="flag">旗帜</param>
    /// <param name="type">类型 0图标 1旗帜</param>
    public static void ChangeIcon(int icon, int flag, int type = 0)
    {
        // The reply is Response(ScChangeIcon) or Response(ScChangeIconFailed).
        GsServer.Instance.Send(new CsChangeIcon(icon, flag, type));
    }

    /// <summary>
    /// 加入工会
    /// </summary>
    /// <param name="roleid">行会成员的角色ID</param>
    public static void JoinByRoleid(int roleid)
    {
        // Sends a join request aimed at the guild of the given member's role id.
        GsServer.Instance.Send(new CsJoinByMemberId(roleid));
    }

    /// <summary>
    /// 获取公会信息
    /// </summary>
    /// <param name="clanname">行会名称</param>
    public static void GetSocietyPage(string clanname)
    {
        // The name is stored before sending. It stays set until RequestPageClan clears it.
        SearchClanName = clanname;
        GsServer.Instance.Send(new CsGetSocietyPageByName(clanname));
    }

    #endregion
    
    #region 请求行会BOSS击杀信息

    /// <summary>
    /// 请求行会挑战数据
    /// </summary>
    public static void RequestChallengeInfo()
    {
        // Throttles sends to one per 60 seconds of real time. With PreviousTime at 100, a call at
        // 130 is dropped because 160 > 130, while a call at 161 sends. The float.MinValue start
        // value lets the first call through.
        if (PreviousTime + 60 > Time.realtimeSinceStartup)
        {
            return;
        }
        // The time is recorded when the request is sent, not when the reply arrives, so a lost
        // reply still blocks the next minute.
        PreviousTime = Time.realtimeSinceStartup;
        GsServer.Instance.Send(new CsSocietyChallegeInfo());
    }

    /// <summary>
    /// 响应行会挑战
    /// </summary>
    /// <param name="info">返回挑战信息</param>
    public static void Response(ScSocietyChallegeInfo info)
    {
        // Stored before the event fires, so listeners read the new data through ChallengeInfo.
        ChallengeInfo = info;
        if (null != ChallengeInfoChanged)
        {
            ChallengeInfoChanged();
        }
    }

    #endregion

    #region 请求个人贡献数据

    /// <summary>
    /// 请求个人贡献数据
    /// </summary>
    public static void RequestRoleRank(int page)
    {
        GsServer.Instance.Send(new CsEndlessRoleRank(page));
    }

    /// <summary>
    /// 响应个人排行
    /// </summary>
    /// <param name="rank"></param>
    public static void Response(ScEndlessRoleRank rank)
    {
        // Stored before the event fires, so listeners read it through EndlessRoleRank.
        EndlessRoleRank = rank;
        if (null != EndlessRoleInfoChanged)
        {
            EndlessRoleInfoChanged();
        }
    }

    #endregion

    #region 请求行会贡献数据

    /// <summary>
    /// 请求行会贡献数据
    /// </summary>
    public static void RequestFactionRank(int page)
    {
        GsServer.Instance.Send(new CsEndlessFactionRank(page));
    }

    /// <summary>
    /// 响应行会排行榜数据
    /// </summary>
    /// <param name="rank"></param>
    public static void Response(ScEndlessFactionRank rank)
    {
        // Stored before the event fires, so listeners read it through EndlessFactionRank.
        EndlessFactionRank = rank;
        if (null != EndlessFactionInfoChanged)
        {
            EndlessFactionInfoChanged();
        }
    }

    #endregion

    #region 请求兑换

    /// <summary>
    /// 请求兑换
    /// </summary>
    /// <param name="exchange">兑换物</param>
    public static void GoExchange(EndlessExchange exchange)
    {
        // These client-side checks use the cached SocietyBill and exchangedToday and send nothing
        // when either one fails. The server reports the same cases as codes 1 and 3 in
        // Response(ScEndlessExchangeRes).
        if (SocietyBill < exchange.cost)
        {
            Callboard.Show(736, TextPool.GetConcept(128));
            return;
        }
        if (exchangedToday.Contains(exchange.id))
        {
            Callboard.Show(738);
            return;
        }
        GsServer.Instance.Send(new CsEndlessExchange(exchange.id));
    }

    /// <summary>
    /// 响应兑换
    /// </summary>
    /// <param name="res"></param>
    public static void Response(ScEndlessExchangeRes res)
    {
        // Any ret other than 1, 2 or 3 counts as success. The item id is recorded so GoExchange
        // refuses it locally afterward, and ExchangeSuccess receives the id.
        switch (res.ret)
        {
            case 1:
                Callboard.Show(736, TextPool.GetConcept(128));
                break;
            case 2:
                Callboard.Show(84);
                break;
            case 3:
                Callboard.Show(738);
                break;
            default:
                exchangedToday.Add(res.id);
                Callboard.Show(154);
                if (null != ExchangeSuccess)
                {
                    ExchangeSuccess(res.id);
                }
                break;
        }
    }

    #endregion

    #region 军资点

    /// <summary>
    /// 响应军资点数量改变
    /// </summary>
    /// <param name="money"></param>
    public static void Response(ScEndlessMoney money)
    {
        // Overwrites the cached bill with the server's count. GoExchange compares costs against
        // this value.
        SocietyBill = money.count;
        if (null != SocietyBillChanged)
        {
            SocietyBillChanged();
        }
    }

    #endregion

    #region 请求自己的排行榜页数

    /// <summary>
    /// 获得自己的个人无限战斗贡献排名
    /// </summary>
    public static void GetSelfRolePage()
    {
        GsServer.Instance.Send(new CsGetSelfEndlessRolePage());
    }

    /// <summary>
    /// 返回自己的个人无限战斗贡献排名
    /// </summary>
    /// <param name="page"></param>
    public static void Response(ScGetSelfEndlessRolePage page)
    {
        // Only ret 1 shows a message.
        switch (page.ret)
        {
            case 1:
                Callboard.Show(723);
                break;
        }
    }

    #endregion

    #region 请求查玩家ID

    /// <summary>
    /// 获得个人贡献界面通过玩家id查排名
    /// </summary>
    /// <param name="roleid"></param>
    public static void GetRolePageByRoleId(int roleid)
    {
        // The id is stored before sending, so RoleId reflects the search even if the lookup fails.
        RoleId = roleid;
        GsServer.Instance.Send(new CsGeEndlesstRolePageByID(roleid));
    }

    /// <summary>
    /// 返回通过ID查找的个人排名结果
    /// </summary>
    /// <param name="page"></param>
    public static void Response(ScGeEndlesstRolePageByID page)
    {
        // Ret 1 and ret 2 map to different messages, and other values show nothing.
        switch (page.ret)
        {
            case 1:
                Callboard.Show(74);
                break;
            case 2:
                Callboard.Show(500);
                break;
        }
    }

    #endregion

    #region 请求查玩家名

    /// <summary>
    /// 获得个人贡献界面通过玩家名查排名
    /// </summary>
    /// <param name="name"></param>
    public static void GetRolePageByName(string name)
    {
        // The name is stored before sending, and ClearEndlessSearch resets it.
        RoleName = name;
        GsServer.Instance.Send(new CsGeEndlesstRolePageByName(name));
    }

    /// <summary>
    /// 返回通过名字查询的个人排名结果
    /// </summary>
    /// <param name="page"></param>
    public static void Response(ScGetEndlessRolePageByName page)
    {
        switch (page.ret)
        {
            case 1:
                // The message is the queried name followed by the TextPool.NoRank text, not a text
                // id.
                Callboard.Show(page.name + TextPool.NoRank);
                break;
            case 2:
                Callboard.Show(500);
                break;
        }
    }

    #endregion

    #region 请求自己的军团排名页数

    /// <summary>
    /// 获得自己的小队排名
    /// </summary>
    public static void GetSelfClanPage()
    {
        GsServer.Instance.Send(new CsGetSelfEndlessFactionPage());
    }

    /// <summary>
    /// 返回自己的行会无限战斗贡献排名
    /// </summary>
    /// <param name="page"></param>
    public static void Response(ScGetSelfEndlessFactionPage page)
    {
        // Only ret 1 shows a message, the same one used for the personal rank query.
        switch (page.ret)
        {
            case 1:
                Callboard.Show(723);
                break;
        }
    }

    #endregion

    #region 请求查行会名

    /// <summary>
    /// 获得小队排名界面通过小队名查名次
    /// </summary>
    /// <param name="name"></param>
    public static void GetClanPageByName(string name)
    {
        // The name is stored before sending, and ClearEndlessSearch resets it.
        ClanName = name;
        GsServer.Instance.Send(new CsGetEndlessFactionPageByName(name));
    }

    /// <summary>
    /// 返回通过名字查找行会排名结果
    /// </summary>
    /// <param name="page"></param>
    public static void Response(ScGetEndlessFactionPageByName page)
    {
        switch (page.ret)
        {
            case 1:
                // Built the same way as the personal name query, from the name plus
                // TextPool.NoRank.
                Callboard.Show(page.name + TextPool.NoRank);
                break;
            case 2:
                Callboard.Show(500);
                break;
        }
    }

    #endregion

    #region 兑换物

    /// <summary>
    /// 已兑换物
    /// </summary>
    public static HashSet<int> exchangedToday = new HashSet<int>(); 
    /// <summary>
    /// 请求兑换过的东西
    /// </summary>
    public static void RequestExchanged()
    {
        // The reply replaces exchangedToday whole.
        GsServer.Instance.Send(new CsGetEndlessExchangedItems());
    }

    /// <summary>
    /// 返回请求兑换过的东西
    /// </summary>
    /// <param name="items"></param>
    public static void Response(ScGetEndlessExchangedItems items)
    {
        // Clearing the old set first also empties it for anyone holding a reference to it. The
        // field then points to the message's own set. ExchangeSuccess receives -1 in place of an
        // item id.
        exchangedToday.Clear();
        exchangedToday = items.ret;
        if (null != ExchangeSuccess)
        {
            ExchangeSuccess(-1);
        }
    }
    /// <summary>
    /// 是否已兑换
    /// </summary>
    /// <param name="id">兑换物编号</param>
    /// <returns>是否已兑换</returns>
    public static bool IsExchanged(int id)
    {
        // Reads the same set that GoExchange checks before sending and that a successful exchange
        // adds to.
        return exchangedToday.Contains(id);
    }

    #endregion
}
