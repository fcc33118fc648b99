using UnityEngine;
using System;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.user;
using com.syvanex.chart;

/// <summary>
/// Server messages about the signed-in player; each stores what it carries, then raises the event
/// or opens the dialog its readers wait for.
/// </summary>
public static partial class UserManager
{
    public static event Action<ScFightRewardInfo> onFightRewardInfo;
    public static event Action<ScScoreRewardInfo> onScoreRewardInfo;
    public static event Action onOnlineRewardInfo;
    public static event Action<ScDailyRewardRet> dailyrewardGet;
    public static event Action<ScFightStat> onFightStat;
    public static event Action RankDingJiChanged;

    public static event Action<ScWeekKillChart> onScWeekKillChart;
    public static event Action<ScMyWeekKill> onScMyWeekKill;
    public static event Action<ScFriendWeekKillChart> onScFriendWeekKillChart;
    public static event Action<ScRoleRankChart> onScRoleRankChart;
    public static event Action<ScMyRoleRank> onScMyRoleRank;
    public static event Action<ScFriendRoleRankChart> onScFriendRoleRankChart;
    public static event Action<ScRoleMedalChart> onScRoleMedalChart;
    public static event Action<ScMyRoleMedal> onScMyRoleMedal;
    public static event Action<ScFriendRoleMedalChart> onScFriendRoleMedalChart;
    public static event Action<ScRoleResearchChart> RoleResearchChart;
    public static event Action<ScMyRoleResearch> MyRoleResearch;
    public static event Action<ScFriendRoleResearchChart> FriendRoleResearchChart;
    public static event Action<ScRolePointChart> RolePointChart;
    public static event Action<ScMyRolePoint> MyRolePoint;
    public static event Action<ScFriendRolePointChart> FriendRolePointChart;
    public static event Action<ScRoleRaceChart> RoleRaceChart;
    public static event Action<ScMyRoleRace> MyRoleRace;
    public static event Action<ScFriendRoleRaceChart> FriendRoleRaceChart;

    public static ScDailyRewardInfo scDailyRewardInfo = null;
    public static ScFightRewardInfo fightRewardInfo = null;
    public static ScScoreRewardInfo scoreRewardInfo = null;
    public static com.syvanex.shop.ScVipLoginReward LoginReward = new com.syvanex.shop.ScVipLoginReward();
    /// <summary>
    /// realtimeSinceStartup second at which the next online reward can be claimed; negative when
    /// none is left.
    /// </summary>
    public static float nextOnlineRewardTime = -1f;

    public static ScFightStat fightStat = null;
    public static com.syvanex.fight.ScRankDingji DingJi = new com.syvanex.fight.ScRankDingji();
    /// <summary>
    /// Rank points won or lost by the last fight; the reward dialog clears it when it closes.
    /// </summary>
    public static int PointDelta = 0;
    /// <summary>
    /// Set when the last fight raised the tier; QualifyingWindow shows the dialog and clears it.
    /// </summary>
    public static bool isUpTier = false;

    public static int RankPoint
    {
        get { return fightStat != null ? fightStat.rankpoint : 0; }
    }

    /// <summary>
    /// Today's number in the login run: the claimed days, plus today while it is unclaimed.
    /// </summary>
    public static int LoginDays
    {
        get
        {
            if (scDailyRewardInfo == null) return 0;
            return scDailyRewardInfo.accday + (scDailyRewardInfo.rewarded != 0 ? 0 : 1);
        }
    }

    #region Login
    public static void SynUserInfo(ScUserInfo info)
    {
        Property old = userInfo.pro;
        userInfo.id = info.roleid;
        userInfo.pro = info.property;
        isUserInfoLoaded = true;

        if (old != null && old.rank != info.property.rank)
        {
            for (int rank = old.rank + 1; rank <= info.property.rank; ++rank)
            {
                levelUps.Add(rank);
            }
            if (RankChange != null) RankChange();
            CheckLevelUp();
        }

        if (onUserInfoLoaded != null) onUserInfoLoaded();
    }

    public static void SynAccount(com.syvanex.item.ScAcountSync account)
    {
        userInfo.gold = account.gold;
        userInfo.money = account.money;
        userInfo.diamond = account.diamond;

        if (accountSynced)
        {
            UpdateAccount();
        }
        else
        {
            accountSynced = true;
            if (onSynAccount != null) onSynAccount();
        }
    }

    /// <summary>
    /// Result 0 takes the new role to the lobby the way a login with a role does
    /// (SdkHandler.OnGsLogin); any other code puts the creator back to input.
    /// </summary>
    public static void onRoleCreateResult(com.syvanex.login.ScCreateRole result)
    {
        switch (result.result)
        {
            case com.syvanex.login.ScCreateRole.ERR_DUPLICATENAME:
                Callboard.Show(134);
                break;
            case com.syvanex.login.ScCreateRole.ERR_WRONGNAME:
                Callboard.Show(133);
                break;
        }

        if (createRoleResult != null) createRoleResult(result.result);

        if (result.result == 0)
        {
            Commons.GlobalLevel.SyncLevel = "MainUI";
            ThreadSyncher.Pause = true;
            LevelLoader.Instance.LoadLevel("GameLoading");
        }
    }

    /// <summary>
    /// The server's integrity check is answered with the parameter it sent.
    /// </summary>
    public static void Response(com.syvanex.login.ScClientCheck check)
    {
        GsServer.Instance.Send(new com.syvanex.login.CsClientCheckRes(check.par));
    }

    /// <summary>
    /// Answers the game server's keep-alive so that it keeps the link open.
    /// </summary>
    public static void KeepAlive(com.syvanex.common.KeepAlive alive)
    {
        GsServer.Instance.Send(new com.syvanex.common.KeepAlive());
    }

    /// <summary>
    /// Comes after every other login message (ServerIDResponse), when the notices are known.
    /// </summary>
    public static void OnLoginLastProtocol()
    {
        CheckShowAnnouce();
    }

    /// <summary>
    /// After a game-server reconnect the views repaint from what the server sent again.
    /// </summary>
    public static void OnReConnection()
    {
        if (onSynAccount != null) onSynAccount();
        if (onUserInfoLoaded != null) onUserInfoLoaded();
    }

    /// <summary>
    /// The message carries no code, so there is nothing to show beyond the log.
    /// </summary>
    public static void ErrorType(com.syvanex.user.ErrorType error)
    {
        Debug.LogWarning("server reported an error (user.ErrorType)");
    }
    #endregion

    #region Profile
    /// <summary>
    /// The server echoes ChangeIcon once the icon is set.
    /// </summary>
    public static void SwitchIcon(int iconid)
    {
        if (userInfo.pro != null) userInfo.pro.iconid = iconid;
        if (userIconChanged != null) userIconChanged(iconid);
    }

    public static void Response(ScChangeName change)
    {
        switch (change.result)
        {
            case ScChangeName.ERR_SUCCESS:
                if (userInfo.pro != null) userInfo.pro.name = change.rolename;
                if (UserNameChanged != null) UserNameChanged();
                break;
            case ScChangeName.ERR_DUPLICATENAME:
                Callboard.Show(134);
                break;
            case ScChangeName.ERR_WRONGNAME:
                Callboard.Show(133);
                break;
            case ScChangeName.ERR_NOMONEY:
                Callboard.Show(30);
                break;
        }
    }

    /// <summary>
    /// The client keeps no sex of its own; ScSetSex.process closes the chat's sex modal.
    /// </summary>
    public static void Response(ScSetSex sex)
    {
    }

    public static void Response(ScHeadIconSync sync)
    {
        headIcons.Clear();
        headIcons.UnionWith(sync.icons);
    }

    public static void Response(ScHeadIconAdd add)
    {
        headIcons.Add(add.iconid);
    }

    /// <summary>
    /// Counts the medal and shows it; GetMedalDialog works through its Ids one by one.
    /// </summary>
    public static void Response(AddMedal add)
    {
        if (userInfo.pro != null)
        {
            int count;
            userInfo.pro.medals.TryGetValue(add.medal, out count);
            userInfo.pro.medals[add.medal] = count + 1;
        }

        GetMedalDialog dialog = DialogMgr.Get("GetMedal") as GetMedalDialog;
        if (dialog != null)
        {
            dialog.Ids.Add(add.medal);
            DialogMgr.queueDialog(dialog);
        }
    }

    public static void Response(ScChannelGiftCode code)
    {
    }

    public static void Response(ScDORSALIOInvite invite)
    {
    }

    public static void Response(ScDORSALIOInviteUpdate update)
    {
    }

    public static void OnSyncFreshStatus(int progress)
    {
        greenHandProgress = progress;
        // Progress past step 0 means the tutorial fight was fought or skipped.
        isGreenFightFinished = progress != 0;
        if (freshStatusChanged != null) freshStatusChanged(progress);
        // A new player is offered the tutorial fight (start or skip).
        if (progress == 0)
        {
            DialogMgr.queueDialog("GreenFight");
        }
    }
    #endregion

    #region Broadcasts
    public static void BroadcastRollingMessage(string content)
    {
        if (rollingMessageReceived != null) rollingMessageReceived(content);
    }

    public static void BroadcastGacha(int gachaid, string rolename)
    {
    }

    public static void Response(com.syvanex.shop.ScBuyGiftBrd brd)
    {
    }

    public static void Response(com.syvanex.equip.ScGunTransformBrd brd)
    {
    }

    public static void Response(ScMedalBrd brd)
    {
    }
    #endregion

    #region Rewards
    /// <summary>
    /// Shows a reward in the "GetPrize" dialog as daily tasks do; nothing when it is empty.
    /// </summary>
    private static void ShowReward(int gold, int honor, int gem, int exp)
    {
        if (gold <= 0 && honor <= 0 && gem <= 0 && exp <= 0) return;
        AccountRewardDialog dialog = DialogMgr.Get("GetPrize") as AccountRewardDialog;
        if (dialog != null)
        {
            dialog.SetData(new RewardMoney() {
                gem = gem,
                honor = honor,
                gold = gold,
                exp = exp
            });
            DialogMgr.queueDialog(dialog);
        }
    }

    /// <summary>
    /// An unclaimed day opens the daily reward dialog, except during the tutorial.
    /// </summary>
    public static void Response(ScDailyRewardInfo info)
    {
        scDailyRewardInfo = info;
        if (info.rewarded != 0 || IsInGreenMode) return;

        DailyRewardDialog dialog = DialogMgr.Get("DailyReward") as DailyRewardDialog;
        if (dialog != null)
        {
            dialog.Show(info.accday, false);
            DialogMgr.queueDialog(dialog);
        }
    }

    /// <summary>
    /// A successful claim moves the run to the day the server counted and marks today claimed
    /// before the listeners look at it.
    /// </summary>
    public static void triggerDailyrewardGet(ScDailyRewardRet ret)
    {
        if (ret.successed == 1)
        {
            if (scDailyRewardInfo == null) scDailyRewardInfo = new ScDailyRewardInfo();
            scDailyRewardInfo.accday = ret.accday;
            scDailyRewardInfo.rewarded = 1;
        }
        if (dailyrewardGet != null) dailyrewardGet(ret);
    }

    public static void Response(ScOnlineRewardInfo info)
    {
        nextOnlineRewardTime = info.remaintime < 0 ? -1f : Time.realtimeSinceStartup + info.remaintime;
        if (onOnlineRewardInfo != null) onOnlineRewardInfo();
    }

    /// <summary>
    /// A refused claim lets the panel repaint its timer; NOREWARD ends the online rewards.
    /// </summary>
    public static void Response(ScGetOnlineReward reward)
    {
        if (reward.result == 0)
        {
            ShowReward(reward.gold, reward.bloodgem, 0, reward.exp);
            return;
        }
        if (reward.result == ScGetOnlineReward.NOREWARD_ERROR)
        {
            nextOnlineRewardTime = -1f;
        }
        if (onOnlineRewardInfo != null) onOnlineRewardInfo();
    }

    public static void Response(ScFightRewardInfo info)
    {
        fightRewardInfo = info;
        if (onFightRewardInfo != null) onFightRewardInfo(info);
    }

    public static void Response(ScGetFightReward reward)
    {
        ShowReward(reward.gold, reward.bloodgem, reward.gem, 0);
    }

    public static void Response(ScScoreRewardInfo info)
    {
        scoreRewardInfo = info;
        if (onScoreRewardInfo != null) onScoreRewardInfo(info);
    }

    /// <summary>
    /// The score reward is taken once: the held info is marked taken so the panel disables it.
    /// </summary>
    public static void Response(ScGetScoreReward reward)
    {
        if (scoreRewardInfo != null)
        {
            scoreRewardInfo.rewardstatu = 1;
            if (onScoreRewardInfo != null) onScoreRewardInfo(scoreRewardInfo);
        }
        ShowReward(reward.gold, reward.bloodgem, 0, 0);
    }

    /// <summary>
    /// VIP / month-card login gifts, shown in the month-card prize dialog.
    /// </summary>
    public static void Response(com.syvanex.shop.ScVipLoginReward reward)
    {
        LoginReward = reward;
        DialogMgr.queueDialog("MonthCardPrize");
    }
    #endregion

    #region Ranking
    /// <summary>
    /// PointDelta and isUpTier compare with the stats held before; the first stats of a login
    /// change neither.
    /// </summary>
    public static void Response(ScFightStat stat)
    {
        if (fightStat != null)
        {
            PointDelta = stat.rankpoint - fightStat.rankpoint;
            if (PointDelta > 0)
            {
                Tier before = GameData.instance.GetTierByScore(fightStat.rankpoint);
                Tier after = GameData.instance.GetTierByScore(stat.rankpoint);
                if (before != null && after != null && after.id > before.id)
                {
                    isUpTier = true;
                }
            }
        }
        fightStat = stat;
        if (onFightStat != null) onFightStat(stat);
    }

    public static void Response(com.syvanex.fight.ScRankDingji dingji)
    {
        DingJi = dingji;
        if (RankDingJiChanged != null) RankDingJiChanged();
    }

    public static void Response(ScChartReward reward)
    {
        ShowReward(reward.gold, reward.bloodgem, reward.gem, 0);
    }

    public static void Response(ScWeekKillChart chart)
    {
        if (onScWeekKillChart != null) onScWeekKillChart(chart);
    }

    public static void Response(ScMyWeekKill chart)
    {
        if (onScMyWeekKill != null) onScMyWeekKill(chart);
    }

    public static void Response(ScFriendWeekKillChart chart)
    {
        if (onScFriendWeekKillChart != null) onScFriendWeekKillChart(chart);
    }

    public static void Response(ScRoleRankChart chart)
    {
        if (onScRoleRankChart != null) onScRoleRankChart(chart);
    }

    public static void Response(ScMyRoleRank chart)
    {
        if (onScMyRoleRank != null) onScMyRoleRank(chart);
    }

    public static void Response(ScFriendRoleRankChart chart)
    {
        if (onScFriendRoleRankChart != null) onScFriendRoleRankChart(chart);
    }

    public static void Response(ScRoleMedalChart chart)
    {
        if (onScRoleMedalChart != null) onScRoleMedalChart(chart);
    }

    public static void Response(ScMyRoleMedal chart)
    {
        if (onScMyRoleMedal != null) onScMyRoleMedal(chart);
    }

    public static void Response(ScFriendRoleMedalChart chart)
    {
        if (onScFriendRoleMedalChart != null) onScFriendRoleMedalChart(chart);
    }

    public static void Response(ScRoleResearchChart chart)
    {
        if (RoleResearchChart != null) RoleResearchChart(chart);
    }

    public static void Response(ScMyRoleResearch chart)
    {
        if (MyRoleResearch != null) MyRoleResearch(chart);
    }

    public static void Response(ScFriendRoleResearchChart chart)
    {
        if (FriendRoleResearchChart != null) FriendRoleResearchChart(chart);
    }

    public static void Response(ScRolePointChart chart)
    {
        if (RolePointChart != null) RolePointChart(chart);
    }

    public static void Response(ScMyRolePoint chart)
    {
        if (MyRolePoint != null) MyRolePoint(chart);
    }

    public static void Response(ScFriendRolePointChart chart)
    {
        if (FriendRolePointChart != null) FriendRolePointChart(chart);
    }

    public static void Response(ScRoleRaceChart chart)
    {
        if (RoleRaceChart != null) RoleRaceChart(chart);
    }

    public static void Response(ScMyRoleRace chart)
    {
        if (MyRoleRace != null) MyRoleRace(chart);
    }

    public static void Response(ScFriendRoleRaceChart chart)
    {
        if (FriendRoleRaceChart != null) FriendRoleRaceChart(chart);
    }
    #endregion
}
