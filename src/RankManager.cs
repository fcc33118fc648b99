/*
 * Keeps the client-side state of a ranked team, a static roster and rank type that the Response
 * overloads update from server messages, along with senders for the local player's own requests.
 * The first roster entry is treated as the team owner. Roster changes go through Append, Remove or
 * a full replace from team info, and each of these raises onSynRankTeamInfo so views can refresh.
 * Window and dialog switching happens inside the handlers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.syvanex.fight;


public static class RankManager
{
    public static event Action<ScRankInfo> onRankInfo;
    public static event Action<int> onRankReady;
    public static event Action<BattleInvitationItemData> onRankInvite;
    public static event Action onSynRankTeamInfo;

    /// <summary>
    /// 队长
    /// </summary>
    public static int owner
    {
        get
        {
            // An empty roster yields -1, which stands for no owner.
            return rankplayers.Count > 0 ? rankplayers[0].roleid : -1;
        }
    }

    public static readonly List<RankPlayerInfo> rankplayers = new List<RankPlayerInfo>();

    public static int RankType { get;private set; }

    public static bool IsMatch
    {
        // Rank types 1 and 2 count as matches; MatchInvite sets type 2, and Create defaults to 0.
        get { return RankType == 1 || RankType == 2; }
    }

    public static void Response(ScRankQuit rankQuit)
    {
        Remove(rankQuit.roleid);
        // Remove runs first, so owner here is already the roster's new first entry; when GoBack
        // returns false, the battle window is loaded instead.
        if (UserManager.isOwner(rankQuit.roleid) && !isOwner() && !WindowMgr.GoBack())
        {
            WindowMgr.LoadWindow("NewBattleWindow");
        }
    }

    public static void Response(ScRankInfo rankInfo)
    {
        if(onRankInfo != null)
            onRankInfo(rankInfo);
    }

    public static void Response(ScRankInvite rankInvite)
    {
        var dialog = (GameInvitation)DialogMgr.queueDialog("GameInvitation",false);
        if (dialog != null)
        {
            // The dialog receives gamemode 1 along with the inviter's id, name and rank type.
            var data = new BattleInvitationItemData
            {
                gamemode = 1,
                roleid = rankInvite.inviterid,
                playerName = rankInvite.inviterinfo.name,
                qualifying = rankInvite.ranktype
            };
            dialog.Add(data);
        }
    }

    public static void Response(ScRankReady rankReady)
    {
        // A ready value of 0 opens the matching dialog for the current RankType, and any other
        // value hides it.
        if (rankReady.ready == 0)
            RankMatchDialog.Match(RankType);
        else
            DialogMgr.Hide("RankMatch");
       
    }

    public static void Response(ScRankAddPlayer rankAddPlayer)
    {
        Append(rankAddPlayer.playerinfo);
    }

    public static void Response(ScRankInviteResp rankInviteResp)
    {
        string name = string.Empty;
        // The invitee's name is looked up among friends first, then among online society members;
        // if no name is found, no notice is shown, and otherwise retcode 1 selects message 14 and
        // any other value selects 16.
        var friendStatus = FriendManager.getFriend(rankInviteResp.inviteeid);
        if (friendStatus != null)
            name = friendStatus.property.name;
        else
        {
            var member = SocietyManager.GetOnlineMember(rankInviteResp.inviteeid);
            if (null != member)
                name = member.name;
        }
        if (!string.IsNullOrEmpty(name))
            Callboard.Show(rankInviteResp.retcode == 1 ? 14 : 16, name);
    }
    public static void Response(ScRankDismiss rankDismiss)
    {
        WindowMgr.LoadWindow("BattleWindow");
        DialogMgr.Hide();
    }

    public static void Response(ScRankTeamInfo rankTeamInfo)
    {
        // This replaces the whole roster in server order, so the server decides who comes first
        // and therefore who is owner.
        RankType = rankTeamInfo.ranktype;
        rankplayers.Clear();
        rankplayers.AddRange(rankTeamInfo.players);
        WindowMgr.LoadWindow("QualifyingWindow");
        if (onSynRankTeamInfo != null)
            onSynRankTeamInfo();
    }

    public static void Response(RankKickout rankKickout)
    {
        // The window switch happens only for the local player; the removal below applies to anyone
        // kicked.
        if (rankKickout.kickoutid == UserManager.GetUserId() && !WindowMgr.GoBack())
        {
            WindowMgr.LoadWindow("NewBattleWindow");
        }
        Remove(rankKickout.kickoutid);
    }

    public static void Response(RankEnableInvite rankEnableInvite)
    {
        var playerInfo = GetPlayerInfo(rankEnableInvite.roleid);
        // Unknown role ids are ignored and do not trigger a refresh.
        if (playerInfo != null)
        {
            playerInfo.inviteble = rankEnableInvite.enabled;
            if (onSynRankTeamInfo != null)
                onSynRankTeamInfo();
        }
    }

    #region 竞技战场（超级模式）
    public static void Response(ScSuperRankRes res)
    {
        int result = res.result;
        // Only result 1 shows notice 564; other results stay silent.
        if ( result == 1 )
        {
            Callboard.Show(564);
        }
    }
    #endregion

    public static void QuitRank()
    {
        GsServer.Instance.Send(new CsRankQuit());
    }

    /// <summary>
    /// 踢走某位队员
    /// </summary>
    public static void Kickout(int roleid)
    {
        GsServer.Instance.Send(new RankKickout(roleid));
    }

    public static void RankInviteResp(bool accept, int roleid)
    {
        // Accepting is sent as 0 and declining as 1.
        GsServer.Instance.Send(new CsRankInviteResp(accept ? 0 : 1, roleid));
    }

    public static void RankInvite(int roleid)
    {
        // Sends the current RankType, while MatchInvite below first switches it to 2.
        GsServer.Instance.Send(new CsRankInvite(roleid, RankType));
    }

    public static void MatchInvite(int roleid)
    {
        RankType = 2;
        GsServer.Instance.Send(new CsRankInvite(roleid, RankType));
    }

    public static void Ready()
    {
        // Sends a ready value of 0 together with the current rank type.
        GsServer.Instance.Send(new CsRankReady(0, RankType));
    }

    public static void EnableRankInvite(int roleid, int enabled)
    {
        GsServer.Instance.Send(new RankEnableInvite(roleid, enabled));

    }

    public static void AddPlayer(RankPlayerInfo player)
    {
        Append(player);
    }

    public static RankPlayerInfo GetPlayerInfo(int roleid)
    {
        for (int i = 0; i < rankplayers.Count; i++)
        {
            if (rankplayers[i].roleid == roleid)
                return rankplayers[i];
        }
        return null;
    }

    public static bool contains(int roleid)
    {
        return GetPlayerInfo(roleid) != null;
    }

    public static bool isOwner()
    {
        return UserManager.isOwner(owner);
    }

    public static bool IsOwner(int roleid)
    {
        return owner == roleid;
    }

    public static bool isRanking()
    {
        return GetPlayerInfo(UserManager.GetUserId()) != null;
    }

    /// <summary>
    /// 是否能被邀请（自己）
    /// </summary>
    public static bool CanInvited
    {
        get { return canInvited(UserManager.GetUserId()); }
    }

    /// <summary>
    /// 是否能被邀请
    /// </summary>
    public static bool canInvited(int roleid)
    {
        RankPlayerInfo playerInfo = GetPlayerInfo(roleid);
        // Allowed only when the player is on the roster and inviteble equals 1.
        return playerInfo != null && playerInfo.inviteble == 1;
    }

    static void Remove(int roleid)
    {
        int index = -1;
        // Only the first matching entry is removed, and a missing id changes nothing and raises no
        // event.
        for (int i = 0; i < rankplayers.Count; i++)
        {
            if (rankplayers[i].roleid == roleid)
            {
                index = i;
                break;
            }
        }
        if (index != -1)
        {
            rankplayers.RemoveAt(index);
            if (onSynRankTeamInfo != null)
                onSynRankTeamInfo();
        }
    }

    static void Append(RankPlayerInfo playerInfo)
    {
        int index = -1;
        for (int i = 0; i < rankplayers.Count; i++)
        {
            if (rankplayers[i].roleid == playerInfo.roleid)
            {
                index = i;
                break;
            }
        }
        // Duplicate role ids are ignored, so repeated add messages never add a player twice, and
        // only a real addition raises the event.
        if (index == -1)
        {
            rankplayers.Add(playerInfo);
            if (onSynRankTeamInfo != null)
                onSynRankTeamInfo();
        }
    }

    public static void Create(int type = 0)
    {
        // Adds the local player from their profile, who becomes owner when the roster was empty;
        // the roster is not cleared here, so an existing entry with the same id is kept.
        RankType = type;
        var pro = UserManager.userInfo.pro;
        AddPlayer(new RankPlayerInfo(UserManager.userInfo.id, pro.rank, pro.name, pro.iconid, pro.medals,
            pro.medalsshow, pro.vipstatus, 1, pro.monthcard,UserManager.RankPoint));
    }

    public static void Clear()
    {
        // Only in the MainUI scene does this tell the server and empty the roster; in other scenes
        // nothing happens, and RankType is left unchanged in every case.
        if (Application.loadedLevelName.Equals("MainUI"))
        {
            GsServer.Instance.Send(new CsRankQuit());
            rankplayers.Clear();
        }
    }
}
