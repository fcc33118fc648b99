/*
 * Client-side cache and message handler for a team league feature, kept in one static class.
 * Outgoing requests go out through GsServer.Instance.Send, and server replies come back through
 * the overloaded Response methods, which update the cached state and raise events so listening UI
 * can refresh. The player's own team is Detail. Its members linked list treats the first node as
 * captain, and the Members dictionary mirrors that list by role id. Separate lists hold the roster
 * of a team still being created and the candidate list. Clear resets most of this state; it runs
 * from Initialize and again whenever the local player is found to have left.
 */
using System;
using System.Collections.Generic;
using com.syvanex.society;
using com.syvanex.user;
using UnityEngine;

public static class MatchManager
{
    public const int MaxName = 6;
    public static float lastMatchPairRequestTime;

    /// <summary>
    /// Returns -1 while the player has no team (Detail is null).
    /// </summary>
    public static int TeamId
    {
        get { return Detail == null ? -1 : Detail.id; }
    }

    /// <summary>
    /// Editable name, icon and contact fields for a team being created or edited. CreateTeam and
    /// LeagueUpdate send it, and a successful update reply copies the server values back into it.
    /// Because the field is readonly, Clear blanks this same object instead of replacing it.
    /// </summary>
    public static readonly LeagueTeamDetail CreateDetail = new LeagueTeamDetail();
    /// <summary>
    /// Roster of a team that does not exist yet. The first node is the draft's captain: InitCreate
    /// puts the local user there, and IsCreatingCaptain and LeaveInCreate check the first node.
    /// </summary>
    public static readonly LinkedList<LeagueMemberInfo> CreateMember = new LinkedList<LeagueMemberInfo>();

    /// <summary>
    /// The player's own team, or null when not in one. Only Response(ScLeagueTeamDetail) assigns
    /// it, and only while no other team is being viewed.
    /// </summary>
    public static ScLeagueTeamDetail Detail { get; private set; }
    public static ScLeagueFamer Famer { get; set; }
    /// <summary>
    /// Role id lookup that mirrors Detail.members. The own-team detail reply rebuilds it, and the
    /// join, appoint and leave handlers change both collections together so they stay in step.
    /// </summary>
    public static readonly Dictionary<int, LeagueMemberInfo> Members = new Dictionary<int, LeagueMemberInfo>();

    /// <summary>
    /// Season results cached by seasonnum. Famer holds whichever season arrived last.
    /// </summary>
    public static readonly Dictionary<int, ScLeagueFamer> Famers = new Dictionary<int, ScLeagueFamer>();

    /// <summary>
    /// Another team's detail, filled only while viewTeaming is set. CurrentRecord holds the reply
    /// to ViewTeamMember.
    /// </summary>
    public static ScLeagueTeamDetail CurrentDetail { get; private set; }
    public static ScLeagueRecordDetail CurrentRecord { get; private set; }

    /// <summary>
    /// A single status object that Response(ScLeagueStatus) updates field by field and never
    /// replaces, so code holding this reference always sees current values. Clear does not reset
    /// it.
    /// </summary>
    public static readonly ScLeagueStatus LeagueStatus = new ScLeagueStatus();
    /// <summary>
    /// Match pairs keyed by the stage value sent in CsLeagueMatchInfo. Each reply replaces the
    /// array stored for its stage.
    /// </summary>
    public static readonly Dictionary<int, LeagueMatchPairInfo[]> MatchPairs = new Dictionary<int, LeagueMatchPairInfo[]>();

    public static readonly Dictionary<int, LeagueChartSimpleInfo> Recommends = new Dictionary<int, LeagueChartSimpleInfo>();
    public static readonly Dictionary<int, Property> Applicants = new Dictionary<int, Property>();
    public static readonly LinkedList<LeagueMemberInfo> CandicateMember = new LinkedList<LeagueMemberInfo>();
    public static ScLeagueChartList Chart { get; private set; }

    /// <summary>
    /// While true, the next team detail reply goes to CurrentDetail and the CheckTeamInfo dialog
    /// instead of replacing Detail.
    /// </summary>
    public static bool viewTeaming { get; private set; }

    public static event Action CreateInfoChanged;
    public static event Action CreateSuccess;
    public static event Action MemberChanged;
    public static event Action DetailChanged;
    public static event Action<ScLeagueTeamDetail> OtherLeagueTeamDetail;
    public static event Action CaptainChanged;
    public static event Action AcceptSucess;
    public static event Action RecommendChanged;

    public static event Action CandicateChanged;
    public static event Action StateChanged;
    public static event Action PageChanged;
    public static event Action FamerNotify;
    public static event Action MatchInfoNotify;
    public static event Action LeagueStatusNotify;
    public static event Action MatchStateQualify;

    public static void Initialize()
    {
        Clear();
    }

    /// <summary>
    /// Also resets CurrentDetail, the chart page and the search name. LeagueStatus and
    /// CurrentRecord are left as they are.
    /// </summary>
    private static void Clear()
    {
        Detail = null;
        Members.Clear();
        Famer = null;
        Famers.Clear();
        MatchPairs.Clear();

        // Resolves to the LeagueTeamDetail extension method further down, which blanks the fields
        // in place.
        Clear(CreateDetail);
        CreateMember.Clear();
        CandicateMember.Clear();

        Recommends.Clear();
        Applicants.Clear();
        CurrentDetail = null;
        viewTeaming = false;
        Chart = null;
        SearchName = string.Empty;
    } 

    public static string TeamName { get { return Detail != null ? Detail.detail.name : string.Empty; } }
    /// <summary>
    /// Reads the first member as captain. This expects Detail.members to be non-empty whenever
    /// Detail is set.
    /// </summary>
    public static string Captain { get { return Detail != null ? Detail.members.First.Value.name : string.Empty; } }
    /// <summary>
    /// Reports a capacity of 5 when the player has no team.
    /// </summary>
    public static int Capacity { get { return Detail != null ? Detail.capacity : 5; } }
    public static int Persons { get { return Detail != null ? Detail.members.Count : 0; } }
    public static int Point { get { return Detail != null ? Detail.point : 0; } }
    public static int Season { get { return LeagueStatus != null ? LeagueStatus.curseason : 0; } }

    public static int PageIndex { get { return Chart != null ? Chart.pageindex : 0; } }
    /// <summary>
    /// Never below 1, so a missing chart or a totalpage of 0 still counts as one page.
    /// </summary>
    public static int PageTotal { get { return Chart != null && Chart.totalpage > 0 ? Chart.totalpage : 1; } }
    public static LinkedList<LeagueChartSimpleInfo> Page { get { return Chart != null ? Chart.leagueteams : null; } }
    public static string SearchName { get; private set; }
    /// <summary>
    /// Prefixes the team name with a TextPool concept label, producing "&lt;label&gt;:
    /// &lt;TeamName&gt;". The Extend_ helpers below build the same "label: value" shape for values
    /// passed in.
    /// </summary>
    public static string ExtendName { get { return string.Format("{0}: {1}", TextPool.GetConcept(135), TeamName); } }
    public static string ExtendCaptain { get { return string.Format("{0}: {1}", TextPool.GetConcept(136), Captain); } }
    /// <summary>
    /// With no team, a timestamp of 0 is formatted.
    /// </summary>
    public static string CreatedTime { get { return Created_Time(Detail != null ? Detail.createtime : 0); } }

    public static string Extend_Name(string name)
    {
        return string.Format("{0}: {1}", TextPool.GetConcept(135), name);
    }

    public static string Extend_Captain(string captain)
    {
        return string.Format("{0}: {1}", TextPool.GetConcept(136), captain);
    }

    public static string Extend_Reason(string reson)
    {
        return string.Format("{0}: {1}", TextPool.Get(145), reson);
    }

    public static string Extend_Person(int person)
    {
        return string.Format("{0}: {1}", TextPool.GetConcept(138), person);
    }

    public static string Extend_Person(int person, int capacity)
    {
        // Shows occupancy as "label: 3/5" for person 3 and capacity 5.
        return string.Format("{0}: {1}/{2}", TextPool.GetConcept(139), person, capacity);
    }

    public static string Created_Time(int createtime)
    {
        // Converts the server timestamp before formatting it as a day date.
        DateTime time = CalendarUtil.timeToServer(createtime);
        return string.Format("{0}: {1}", TextPool.GetConcept(137), Formatter.ToDayDate(time));
    }
    
    public static LeagueMemberInfo GetMember(int roleid)
    {
        LeagueMemberInfo member;
        // Returns null for a role id that is not in the own team.
        return Members.TryGetValue(roleid, out member) ? member : null;
    }

    public static bool IsCaptain(int roleid)
    {
        return Detail != null && Detail.members.First.Value.id == roleid;
    }

    public static int CaptainId { get { return Detail != null ? Detail.members.First.Value.id : -1; } }
    public static bool IsHeroCaptain { get { return IsCaptain(UserManager.GetUserId()); } }
    /// <summary>
    /// Before the team exists, the captain is the first entry of the draft roster rather than of
    /// Detail.
    /// </summary>
    public static bool IsCreatingCaptain { get { return CreateMember.Count > 0 && UserManager.isOwner(CreateMember.First.Value.id); } }
    /// <summary>
    /// Membership is judged from the Members dictionary, not from Detail.
    /// </summary>
    public static bool IsJoined { get { return Members.Count > 0; } }
    public static int MemberCount { get { return Members.Count; } }

    /// <summary>
    /// A positive curstatus means a bracket is running. Only its low byte is treated as the stage:
    /// curstatus 0x0104 gives CurStatus 4, while zero or a negative value is returned unchanged.
    /// </summary>
    public static bool HasPan { get { return LeagueStatus.curstatus > 0; } }
    public static int CurStatus { get { return LeagueStatus.curstatus > 0 ? (LeagueStatus.curstatus & 0xFF) : LeagueStatus.curstatus; } }
    /// <summary>
    /// True only when a bracket is running and its low-byte stage is nonzero.
    /// </summary>
    public static bool IsSigningState { get { return LeagueStatus.curstatus > 0 && (LeagueStatus.curstatus & 0xFF) != 0; } }
    /// <summary>
    /// issign is set to 0 when qualifier sign-up succeeds. Appoint and Kickout refuse to act in
    /// that state, and Leave also refuses when the team is still fighting.
    /// </summary>
    public static bool HasQualifier { get { return Detail != null && Detail.issign == 0; } }
    /// <summary>
    /// True after a successful check-in, which adds the local user's id to checkinroles.
    /// </summary>
    public static bool HasSign { get { return Detail != null && Detail.checkinroles.Contains(UserManager.GetUserId()); } }
    /// <summary>
    /// knockoutstatus 1 and 2 are read here. A successful ScLeagueBack reply sets it to 3, which
    /// matches neither property.
    /// </summary>
    public static bool StillFighting { get { return Detail != null && Detail.knockoutstatus == 1; } }
    public static bool HasCandidate { get { return Detail != null && Detail.knockoutstatus == 2; } }
    public static bool HasEmptySeat { get { return Detail != null && Detail.capacity > Detail.members.Count; } }

    public static void ViewTeam(int id)
    {
        // The flag must be set before the request goes out so that the reply is routed to
        // CurrentDetail.
        viewTeaming = true;
        GetLeagueTeamDetail(id);
    }

    public static void ViewTeamEnd()
    {
        // Clearing the flag makes later team detail replies update the own team again.
        viewTeaming = false;
        CurrentDetail = null;
    }

    public static void ViewTeamMember(int season, int rank )
    {
        // The reply is handled by Response(ScLeagueRecordDetail), which stores CurrentRecord and
        // opens the members dialog.
        GsServer.Instance.Send(new CsLeagueRecordDetail(season, rank));
    }

    public static void ViewTeamMemberById(int season, int teamid)
    {
    }

    /// <summary>
    /// A shared zero-length result for stages with no cached pairs, so callers of GetMatchPairs
    /// never receive null.
    /// </summary>
    public static readonly LeagueMatchPairInfo[] EmptyPairs = new LeagueMatchPairInfo[0];
    public static LeagueMatchPairInfo[] GetMatchPairs(int stage)
    {
        LeagueMatchPairInfo[] pairs;
        return MatchPairs.TryGetValue(stage, out pairs) ? pairs : EmptyPairs;
    }

    //创建
    public static void InitCreate()
    {
        // Adds the local user only while the draft is empty, so repeated calls do not duplicate
        // the entry. The user becomes the first node and therefore the draft captain.
        if (CreateMember.Count < 1)
        {
            Property userPro = UserManager.userInfo.pro;
            CreateMember.AddLast(new LeagueMemberInfo(UserManager.userInfo.id, userPro.name, userPro.vipstatus, userPro.monthcard, userPro.rank, userPro.iconid, 0));
        }
    }

    public static void ClearCreate()
    {
        // Members is only emptied when there is no own team. An existing team's mirror is left
        // alone.
        if (Detail == null)
        {
            Members.Clear();
        }
    }

    public static void CreateTeam()
    {
        // Ids are collected in roster order, so the draft captain is sent first.
        List<int> memberIds = new List<int>();
        foreach (LeagueMemberInfo member in CreateMember)
        {
            memberIds.Add(member.id);
        }
        GsServer.Instance.Send(new CsLeagueCreateTeam(CreateDetail, memberIds));
    }

    public static void Response(ScKnockoutResult core)
    {
        // Shows the text for a win when res equals ScKnockoutResult.WIN, and the text for a loss
        // for any other value, both in an OK-only box.
        ConfirmBox confirm = ((ConfirmBox)ModalMgr.Load("ConfirmBox", false));

        if (core.res == ScKnockoutResult.WIN)
        {
            confirm.Show(TextPool.Get(30080), null, ConfirmBox.Type.OK);
        }
        else
        {
            confirm.Show(TextPool.Get(30081), null, ConfirmBox.Type.OK);
        }
    }

    //改换选手次序
    public static void Response(ScReplaceFighter core)
    {
        // A positive res is the role id of the chosen fighter. Zero or a negative value only shows
        // an error message.
        if (core.res <= 0)
        {
            Callboard.Show(30084);
            return;
        }

        // Looks up the chosen fighter's node by id and ignores the reply if no member has that id.
        // Detail must be set at this point.
        LinkedListNode<LeagueMemberInfo> selected = Detail.members.First;
        while (selected != null)
        {
            if (selected.Value.id == core.res)
            {
                break;
            }
            selected = selected.Next;
        }

        if (selected == null)
        {
            return;
        }

        LinkedListNode<LeagueMemberInfo> last = Detail.members.Last;
        // Swaps node values, not nodes. For the order A,B,C,D and res equal to B's id, the result
        // is A,D,C,B. The Members entries still point to the same objects. If the chosen member is
        // already last, nothing changes.
        LeagueMemberInfo info = selected.Value;
        selected.Value = last.Value;
        last.Value = info;

        if (DetailChanged != null)
        {
            DetailChanged();
        }
    }
    /// <summary>
    /// 得分变化
    /// </summary>
    /// <param name="core"></param>
    public static void Response(ScLeagueRankInfoChange core)
    {
        // Score and remaining fight count are ignored when the player has no team.
        if (Detail != null)
        {
            Detail.leftfightnum = core.leftfightnum;
            Detail.point = core.point;

            if (DetailChanged != null)
            {
                DetailChanged();
            }
        }
    }

    public static void Response(ScLeagueCreateTeam create)
    {
        // Negative codes map to specific messages. Any other result counts as success and raises
        // CreateSuccess. This handler does not set Detail itself.
        switch (create.res)
        {
            case -1:
                Callboard.Show(133);
                break;
            case -2:
                Callboard.Show(134);
                break;
            case -3:
                Callboard.Show(137);
                break;
            case -4:
                Callboard.Show(135);
                break;
                case -5:
                Callboard.Show(665);
                break;
            
            default:
                Callboard.Show(768);
                if (CreateSuccess != null)
                {
                    CreateSuccess();
                }
                break;
        }
    }

    //c->s 邀请回应
    public static void AcceptInvite(int type, int inviterid, int ret)
    {
        // The message takes ret before inviterid, which is the reverse of this method's parameter
        // order.
        GsServer.Instance.Send(new CsLeagueAcceptInvite(type, ret, inviterid));
    }

    public static void Response(ScLeagueAcceptInvite accept)
    {
        // A res of 0 is acceptance. invitetype then uses the same codes as Leave: 2 adds to the
        // draft roster, 1 to the formed team, and 3 to the candidate list.
        switch (accept.res)
        {
            case -1:
                Callboard.Show(135);
                break;
            case -2://被踢
                break;
            case -3:
                Callboard.Show(774, accept.beinviteroleinfo.name);
                break;
            case 0:
                switch (accept.invitetype)
                {
                    case 2:
                        // The local user never appends themselves to the draft. Unlike type 1,
                        // there is no duplicate check here.
                        if (!UserManager.isOwner(accept.beinviteroleinfo.id))
                        {
                            Callboard.Show(773, accept.beinviteroleinfo.name);
                            CreateMember.AddLast(accept.beinviteroleinfo);
							if(MemberChanged != null)
							   MemberChanged();
                        }
                        break;
                    case 1:
                        // Adds the new member to both Members and Detail.members so the mirror
                        // stays consistent, which requires Detail to be set. If the invitee is the
                        // local user or is already a member, a message is shown and the invite
                        // dialog is closed instead.
                        if (!UserManager.isOwner(accept.beinviteroleinfo.id)
                            && !Members.ContainsKey(accept.beinviteroleinfo.id))
                        {
                            Callboard.Show(773, accept.beinviteroleinfo.name);
                            Members[accept.beinviteroleinfo.id] = accept.beinviteroleinfo;
                            Detail.members.AddLast(accept.beinviteroleinfo);
                            if (MemberChanged != null)
                            {
                                MemberChanged();
                            }
                        }
                        else
                        {
                            Callboard.Show(30041);
                            DialogMgr.Hide("LeagueInvite");
                        }
                        break;
                    case 3:
                        // Only the captain gets the join notice, but any client other than the
                        // invitee's own adds the invitee to the candidate list. The invitee's own
                        // client just closes the invite dialog.
                        if (UserManager.isOwner(CaptainId))
                        {
                            Callboard.Show(TextPool.Get(30087, accept.beinviteroleinfo.name));
                        }
                        if (!UserManager.isOwner(accept.beinviteroleinfo.id))
                        {
                            CandicateMember.AddLast(accept.beinviteroleinfo);
                            if (CandicateChanged != null)
                            {
                                CandicateChanged();
                            }
                        }else{
                            DialogMgr.Hide("LeagueInvite");
                        }
                        break;
                }
                break;
        }
    }
    //c->s 转让
    public static void Appoint(int roleid)
    {
        // Transfer is refused once the team has signed up for the qualifier.
        if (Detail != null && Detail.issign == 0)
        {
            Callboard.Show(30059);
            return;
        }
        GsServer.Instance.Send(new CsLeagueAppoint(roleid));
    }

    public static void Response(ScLeagueAppoint appoint)
    {
        if (Detail == null)
        {
            return;
        }

        LeagueMemberInfo roleinfo;
        // Moving the appointee's node to the front makes them captain for Captain, CaptainId and
        // IsCaptain. Appointees missing from Members are ignored.
        if (Members.TryGetValue(appoint.appointroleid, out roleinfo))
        {
            Detail.members.Remove(roleinfo);
            Detail.members.AddFirst(roleinfo);

            if (CaptainChanged != null)
            {
                CaptainChanged();
            }
            if (MemberChanged != null)
            {
                MemberChanged();
            }
        }
    }

    //邀请
    public static void Invite(int type, int roleid)
    {
        GsServer.Instance.Send(new CsLeagueInvite(type, roleid));
    }

    public static void Response(ScLeagueInvite invite)
    {
        LeagueMemberInfo info = invite.inviteroleinfo;
        // Shows the incoming request popup with the inviter's id, name, icon and rank.
        MatchCreateRequest.Show(invite.invitetype, info.id, info.name, info.icon, info.rank);
    }

    //踢人
    public static void Kickout(int type, int roleid)
    {
        // Kicking is refused after qualifier sign-up. The server's reply goes through the same
        // Leave routine as a voluntary departure.
        if (Detail != null && Detail.issign == 0)
        {
            Callboard.Show(30059);
            return;
        }
        GsServer.Instance.Send(new CsLeagueKickout(type, roleid));
    }

    public static void Response(ScLeagueKickout kickout)
    {
        Leave(kickout.kickouttype, kickout.kickoutroleid);
    }

    public static void Response(ScLeagueWatch res)
    {
        // Codes -1 and -2 share one message, -3 has another, and any other result shows nothing.
        switch (res.res)
        {
            case -2:
            case -1:
                Callboard.Show(30053);
                break;
            case -3:
                Callboard.Show(8);
                break;

        }
    }

    //离开
    public static void Leave(int code)
    {
        // Blocked only while the team has signed up and is still fighting. The draft roster is
        // cleared right away; all other state waits for the ScLeagueLeave reply.
        if (Detail != null && Detail.issign == 0 && StillFighting)
        {
            Callboard.Show(30059);
            return;
        }
        GsServer.Instance.Send(new CsLeagueLeave(code));
        CreateMember.Clear();
    }

    public static void Response(ScLeagueLeave leave)
    {
        Leave(leave.leavetype, leave.roleid);
    }

    //客户端做一次处理
    static void Leave(int type, int roleid)
    {
        // Routes on the same type codes used for invitations. Any other type is ignored.
        switch (type)
        {
            case 2:
                LeaveInCreate(roleid);
                break;
            case 1:
                LeaveInTeam(roleid);
                break;

            case 3:
                LeaveInCandicate(roleid);
                break;
        }
    }

    static void LeaveInCreate(int roleid)
    {
        // The local player leaving wipes all league state. The draft captain leaving wipes it too
        // and also hides every form, since the draft is gone for the remaining members.
        if (UserManager.isOwner(roleid))
        {
            QuitSuccess();
            return;
        }

        if (CreateMember.Count > 0 && CreateMember.First.Value.id == roleid)
        {
            QuitSuccess();
            FormMgr.HideAll();
            return;
        }

        // The break right after Remove ends the enumeration. Continuing to enumerate the modified
        // LinkedList would throw.
        foreach (LeagueMemberInfo info in CreateMember)
        {
            if (info.id == roleid)
            {
                CreateMember.Remove(info);
                if (MemberChanged != null)
                {
                    MemberChanged();
                }
                break;
            }
        }
    }

    static void LeaveInTeam(int roleid)
    {
        // Another member leaving is removed from both Members and Detail.members. Detail must be
        // set whenever Members holds that id.
        if (UserManager.isOwner(roleid))
        {
            QuitSuccess();
            return;
        }
        LeagueMemberInfo info;
        if (Members.TryGetValue(roleid, out info))
        {
            Callboard.Show(776, info.name);
            Members.Remove(roleid);
            Detail.members.Remove(info);

            if (MemberChanged != null)
            {
                MemberChanged();
            }
        }
    }

    static void LeaveInCandicate(int roleid)
    {
        // When the captain leaves the candidate list, the whole list is dropped and both candidate
        // forms are hidden.
        if (CaptainId == roleid)
        {
            CandicateMember.Clear();
            FormMgr.Hide("MatchCandidate");
            FormMgr.Hide("MatchCandidateView");
        }
        else
        {
            foreach (LeagueMemberInfo info in CandicateMember)
            {
                if (info.id == roleid)
                {
                    Callboard.Show(TextPool.Get(30089, info.name));
                    CandicateMember.Remove(info);
                    if (CandicateChanged != null)
                    {
                        CandicateChanged();
                    }
                    break;
                }
            }
        }
    }

    static void QuitSuccess()
    {
        Clear();
        // Returns to the main window only when the league window is the current one.
        if (WindowMgr.current is MatchWindow)
        {
            WindowMgr.LoadWindow("MainWindow");
        }
    }

    //更新创建信息
    public static void LeagueUpdate()
    {
        // Sends the CreateDetail fields as the user last edited them.
        GsServer.Instance.Send(new CsLeagueUpdateInfo(CreateDetail));
    }

    public static void Response(ScLeagueUpdateInfo info)
    {
        // Codes -1 and -2 stop here. Any other result is applied: the own team's detail is
        // replaced, and the values are copied into CreateDetail so that object stays the same
        // instance.
        switch (info.res)
        {
            case -1:
                Callboard.Show(133);
                return;
            case -2:
                Callboard.Show(134);
                return;
        }

        if (Detail != null)
        {
            Detail.detail = info.info;
        }

        Copy(CreateDetail, info.info);

        if (CreateInfoChanged != null)
        {
            CreateInfoChanged();
        }

        // Closes the creation form and the edit dialog, but only if each is the current form or
        // dialog.
        MatchCreateTeam matchcreate = FormMgr.Current as MatchCreateTeam;
        if (matchcreate != null)
        {
            FormMgr.Hide(matchcreate);
        }

        MatchRewriteInfo modifywindow = DialogMgr.currentDialog as MatchRewriteInfo;
        if (modifywindow != null)
        {
            DialogMgr.Hide(modifywindow,false);
        }
    }
    public static void Response(ScLeagueSyncInfo sync)
    {
        // Without an own team, the synced list replaces the draft roster and opens the creation
        // view. With a team, it replaces the candidate list and opens the candidate view.
        if (Detail == null)
        {
            CreateMember.Clear();
            foreach (LeagueMemberInfo memberInfo in sync.members)
            {
                CreateMember.AddLast(memberInfo);
            }
            FormMgr.Load("MatchCreateView");
            if (AcceptSucess != null)
            {
                AcceptSucess();
            }
        }
        else {
            CandicateMember.Clear();
            foreach (LeagueMemberInfo memberInfo in sync.members)
            {
                CandicateMember.AddLast(memberInfo);
            }
            FormMgr.Load("MatchCandidateView");
        }

    }

    public static void RequestAllMatch()
    {
        // Does nothing if the current stage is already cached. Otherwise it requests the previous
        // stage (half the current one), then the current stage, then each doubled stage below the
        // cap that is not yet cached. For stage 4, this requests 2, 4, 8 and 16. For stage 16, it
        // requests 8 and 16 only. The previous stage is requested even when it is already cached.
        int stage = CurStatus;
        if (stage > 0 && !MatchPairs.ContainsKey(stage))
        {
            int prestage = stage >> 1;
            if(prestage > 0)
            GsServer.Instance.Send(new CsLeagueMatchInfo(prestage));
            GsServer.Instance.Send(new CsLeagueMatchInfo(stage));
            while (stage < 16)
            {
                stage = stage << 1;
                if (!MatchPairs.ContainsKey(stage))
                    GsServer.Instance.Send(new CsLeagueMatchInfo(stage));
            }
        }
    }

    public static void RequestMatch(int stage)
    {
        // A negative stage is replaced by 16. CurStatus can be negative when curstatus is below
        // zero.
        if (stage < 0)
        {
            stage = 16;
        }
        GsServer.Instance.Send(new CsLeagueMatchInfo(stage));
    }
    public static void Response(ScLeagueMatchInfo info)
    {
        // Copies into a new array so the cached pairs do not depend on the message's collection.
        LeagueMatchPairInfo[] pairs = new LeagueMatchPairInfo[info.matchinfo.Count];
        info.matchinfo.CopyTo(pairs, 0);
        MatchPairs[info.stage] = pairs;

        if (MatchInfoNotify != null)
        {
            MatchInfoNotify();
        }
    }

    public static void Response(ScLeagueStatus status)
    {
        // The copy must happen first, because HasPan and RequestAllMatch read LeagueStatus.
        Copy(LeagueStatus, status);

        if (HasPan)
        {
            RequestAllMatch();
        }

        if (LeagueStatusNotify != null)
        {
            LeagueStatusNotify();
        }
    }

    public static void ApplyQualifier()
    {
        GsServer.Instance.Send(new CsLeagueSign());
    }

    public static void Response(ScLeagueSign info)
    {
        // Code 1 only shows a message and code 2 returns early. Every other code, including 0,
        // counts as success: it marks the team as signed (issign 0), raises both events and
        // requests the current stage's pairs. Detail must be set for this.
        switch (info.res)
        {
            case 1:
                Callboard.Show(30042);
                break;
            case 2:
                Callboard.Show(779);
                return;
            default:
                Detail.issign = 0;
                Callboard.Show(780);

                if (MatchStateQualify != null)
                {
                    MatchStateQualify();
                }

                if (DetailChanged != null)
                {
                    DetailChanged();
                }
                RequestMatch(CurStatus);
                break;
        }
    }

    //入场报名
    public static void Sign()
    {
        GsServer.Instance.Send(new CsLeagueCheckIn());
    }

    //入场报名应答
    public static void Response(ScLeagueCheckIn checkin)
    {
        switch (checkin.res)
        {
            // On success, the local user is recorded as checked in, so HasSign becomes true, and
            // then the match room window opens.
            case 0:
                Callboard.Show(788);
                Detail.checkinroles.Add(UserManager.GetUserId());
                EnterLeagueRoom();
                break;
            default:
                Callboard.Show(789);
                break;
        }
    }

    public static void EnterLeagueRoom()
    {
        WindowMgr.LoadWindow("HeroMatchWindow");
    }

    //转为候补
    public static void ApplyCandicate()
    {
        GsServer.Instance.Send(new CsLeagueBack());
    }

    public static void Response(ScLeagueBack back)
    {
        switch (back.res)
        {
            // On success, knockoutstatus becomes 3, the listeners are told, the current stage's
            // pairs are refetched and the candidate forms are closed.
            case 0:
                Callboard.Show(790);
                Detail.knockoutstatus = 3;
                if (StateChanged != null)
                {
                    StateChanged();
                }
                RequestMatch(CurStatus);
                FormMgr.Hide("MatchCandidate");
                FormMgr.Hide("MatchCandidateView");
                break;
            default:
                Callboard.Show(791);
                break;
        }
    }

    //查看战队信息
    public static void GetLeagueTeamDetail(int id)
    {
        GsServer.Instance.Send(new CsLeagueTeamDetail(id));
    }

    public static void Response(ScLeagueTeamDetail info)
    {
        // While viewing a team, the reply is only stored and shown. Own-team state is not touched.
        if (viewTeaming)
        {
            CurrentDetail = info;
            DialogMgr.Load("CheckTeamInfo", false);
        }
        else
        {
            // With OtherLeagueTeamDetail subscribers present, any team other than the own one goes
            // to them. Without subscribers, another team's detail is dropped while in a team, but
            // adopted as the own team when Detail is null.
            if (OtherLeagueTeamDetail != null)
            {
                if (Detail == null || Detail.id != info.id)
                {
                    OtherLeagueTeamDetail(info);
                    return;
                }
            }

            if (Detail != null && Detail.id != info.id)
            {
                return;
            }

            Detail = info;
            // Members is rebuilt from scratch so it exactly mirrors the new member list.
            Members.Clear();
            foreach (LeagueMemberInfo member in Detail.members)
            {
                Members[member.id] = member;
            }

            if (DetailChanged != null)
            {
                DetailChanged();
            }
        }
    }


    public static void Response(ScLeagueMemberOnlineAdd add)
    {
        if (Detail == null)
        {
            return;
        }

        LeagueMemberInfo info;
        if (Members.TryGetValue(add.roleid, out info))
        {
            // In this code, isonline 0 is set on the online notice and 1 on the offline notice.
            // Neither notice pops up for the local user or while in an online game.
            info.isonline = 0;
            if (!UserManager.isOwner(add.roleid) && !CurrentRoom.isInOnlineGame)
            {
                Callboard.Show(770, info.name, TextPool.Get(107));
            }
            if (DetailChanged != null)
            {
                DetailChanged();
            }
        }
    }

    public static void Response(ScLeagueMemberOnlineRemove remove)
    {
        if (Detail == null)
        {
            return;
        }

        LeagueMemberInfo info;
        if (Members.TryGetValue(remove.roleid, out info))
        {
            info.isonline = 1;

            if(!UserManager.isOwner(remove.roleid) && !CurrentRoom.isInOnlineGame)
            {
                Callboard.Show(770, info.name, TextPool.Get(108));
            }
            if (DetailChanged != null)
            {
                DetailChanged();
            }
        }
    }

    public static void RequestFamer(int season)
    {
        GsServer.Instance.Send(new CsLeagueFamer(season));
    }

    public static void Response(ScLeagueFamer famer)
    {
        Famer = famer;
        // Stores the latest result and caches it per season, replacing any earlier entry for that
        // season.
        Famers[famer.seasonnum] = famer;

        if (FamerNotify != null)
        {
            FamerNotify();
        }
    }

    public static void GetPageByName(string name)
    {
        // SearchName records that the latest page request was a name search. RequestPage resets it
        // to empty for a plain page request.
        SearchName = name;
        GsServer.Instance.Send(new CsLeagueChartPageByName(name));
    }

    public static void RequestPage(int page)
    {
        SearchName = string.Empty;
        GsServer.Instance.Send(new CsLeagueChartList(page));
    }

    public static void Response(ScLeagueChartList chart)
    {
        Chart = chart;

        if (PageChanged != null)
        {
            PageChanged();
        }
    }

    public static void GetRecommends()
    {
        GsServer.Instance.Send(new CsLeagueRecommendTeam());
    }

    public static void Response(ScLeagueRecommendTeam recommends)
    {
        // The recommendation list is replaced wholesale on every reply.
        Recommends.Clear();
        foreach(KeyValuePair<int, LeagueChartSimpleInfo> item in recommends.teams)
	    {
            Recommends[item.Key] = item.Value;
	    }

        if (RecommendChanged != null)
        {
            RecommendChanged();
        }
    }

    //input:战队id
	#region 加入战队
    public static void Join(int teamid)
    {
        GsServer.Instance.Send(new CsLeagueJoin(teamid));
    }

    public static void Response(ScLeagueJoin join)
    {
        // Code 0 and -3 show messages with the team name. Codes -1 and -2 show nothing.
        switch (join.res)
        {
            //进入该战队
            case 0:
                Callboard.Show(773, join.leaguename);
                break;
            case -1:
				break;
            case -2:
                break;
            //战队是否满员
            case -3:
                Callboard.Show(777, join.leaguename);
                break;
        }
    }
    //审核结果处理
    public static void AcceptJoin(int roleid, int ret)
    {
        // A ret of -1 drops the applicant locally before the reply is sent. A ret of 0 keeps them
        // listed. The server receives ret whatever its value.
        switch (ret)
        {
            case 0:

                break;
            //移除
            case -1:
                Property info;
                if (Applicants.TryGetValue(roleid, out info))
                {
                    Applicants.Remove(roleid);
                }
                break;
        }

        GsServer.Instance.Send(new CsLeagueJoinRes(ret, roleid));
    }
	#endregion
    public static void Response(ScLeagueJoinList list)
    {
        // Because the dictionary is emptied first, the ContainsKey test only skips keys already
        // added earlier in this same loop. As a result, each distinct applicant queues a
        // NewMemberLeague dialog.
        Applicants.Clear();
        foreach (KeyValuePair<int, Property> applicant in list.infos)
        {
            if (!Applicants.ContainsKey(applicant.Key))
            {
                NewMemberLeagueDialog memberLeague = DialogMgr.queueDialog("NewMemberLeague", false) as NewMemberLeagueDialog;
                if (memberLeague != null)
                {
                    memberLeague.SetData(new KeyValuePair<int, Property>(applicant.Key, applicant.Value));
                }
            }

            Applicants[applicant.Key] = applicant.Value;
        }
    }

    public static void Response(ScLeagueJoinListAdd add)
    {
        // Overwrites any existing entry for this role and always queues a dialog.
        Applicants[add.roleid] = add.info;
        NewMemberLeagueDialog memberLeague = DialogMgr.queueDialog("NewMemberLeague", false) as NewMemberLeagueDialog;
        if (memberLeague != null)
        {
            memberLeague.SetData(new KeyValuePair<int, Property>(add.roleid, add.info));
        }
    }

    public static void Response(ScLeagueRecordDetail detail)
    {
        CurrentRecord = detail;
        DialogMgr.Load("HallofFameMembers", false);
    }
    //拷贝详细信息
    static void Copy(LeagueTeamDetail des, LeagueTeamDetail src)
    {
        // Only the five display and contact fields are copied. The destination object stays the
        // same instance.
        des.name = src.name;
        des.icon = src.icon;
        des.qq = src.qq;
        des.phone = src.phone;
        des.wechat = src.wechat;
    }

    static void Clear(this LeagueTeamDetail detail)
    {
        detail.name = string.Empty;
        detail.icon = 0;
        detail.qq = string.Empty;
        detail.phone = string.Empty;
        detail.wechat = string.Empty;
    }

    static void Clear(this ScLeagueStatus status)
    {
        // Zeroes all four status fields in place.
        status.curstatus = 0;
        status.curseason = 0;
        status.historyseasonnum = 0;
        status.stagetime = 0;
    }

    //拷贝赛季状态
    static void Copy(ScLeagueStatus des, ScLeagueStatus src)
    {
        // Copies in place so holders of the LeagueStatus reference see the new values.
        des.curstatus = src.curstatus;
        des.curseason = src.curseason;
        des.historyseasonnum = src.historyseasonnum;
        des.stagetime = src.stagetime;
    }

    public static void Refuse(int roleId)
    {
        // Refuse and AlowJoin send -1 and 0 directly and, unlike AcceptJoin, leave Applicants
        // unchanged.
        GsServer.Instance.Send(new CsLeagueJoinRes(-1, roleId));
    }

    public static void AlowJoin(int roleId)
    {
        GsServer.Instance.Send(new CsLeagueJoinRes(0, roleId));
    }

    #region 消息
    public static void Response(ScKnockoutChenkInNotice core)
    {
        ConfirmBox confirm = ((ConfirmBox)ModalMgr.Load("ConfirmBox", false));
        // Nothing is shown if the confirm box cannot be loaded. A Yes answer goes to OnGoCheck.
        if (confirm == null)
        {
            return;
        }

        confirm.Show(TextPool.Get(30077), TextPool.Get(30079), ConfirmBox.Type.YesNo);
        confirm.Done = OnGoCheck;
    }

    public static void Response(ScKnockoutFightNotice core)
    {
        ConfirmBox confirm = ((ConfirmBox)ModalMgr.Load("ConfirmBox", false));
        if (confirm == null)
        {
            return;
        }

        confirm.Show(TextPool.Get(30078, core.lefttime), TextPool.Get(30079), ConfirmBox.Type.YesNo);
        confirm.Done = OnGoFight;

        // The countdown starts at lefttime + 1. For lefttime 10, it starts at 11, and the first
        // tick relabels 10 one second after showing. The label reaches 0 after 11 seconds, and the
        // box is then hidden.
        confirm.StartCoroutine(UpdateCheckInFight(confirm.content, core.lefttime + 1));
    }

    static void OnGoFight(ConfirmBox.Style type)
    {
        // A No answer does nothing.
        if (type == ConfirmBox.Style.No)
        {
            return;
        }

        // When the window manager exists, the match room opens directly. Otherwise onQuit is
        // invoked and MatchWindow is queued as the next window.
        if(WindowMgr.instance != null)
        {
            EnterLeagueRoom();
        }
        else if (GameUIFacade.onQuit != null)
        {
            GameUIFacade.onQuit();
            MainUI.nextLoadWindowName = "MatchWindow";
        }
    }

    static void OnGoCheck(ConfirmBox.Style type)
    {
        if (type == ConfirmBox.Style.No)
        {
            return;
        }
        if(WindowMgr.instance != null)
        {
            // If the league window is already current, it is reset to its home panel before being
            // loaded again.
            if (WindowMgr.current is MatchWindow)
            {
                MatchWindow mw = WindowMgr.current as MatchWindow;
                mw.GoHomePanel();
            }
            WindowMgr.LoadWindow("MatchWindow");
        }
        else if (GameUIFacade.onQuit != null)
        {
            GameUIFacade.onQuit();
            MainUI.nextLoadWindowName = "MatchWindow";
        }
    }

    static System.Collections.IEnumerator UpdateCheckInFight(UILabel label, int leftTime)
    {
        // Ticks once per second and stops early as soon as a confirm box is no longer the current
        // modal.
        while (leftTime > 0)
        {
            yield return new WaitForSeconds(1.0f);
            if (!(ModalMgr.currentDialog is ConfirmBox))
            {
                break;
            }
            --leftTime;
            label.text = TextPool.Get(30078, leftTime);
        }

        // A confirm box that is still the current modal after the loop is hidden.
        if(ModalMgr.currentDialog is ConfirmBox)
        {
            ModalMgr.Hide(ModalMgr.currentDialog);
        }
    }
    #endregion
}
