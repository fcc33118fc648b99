/*
 * Keeps the client-side state of a cup tournament in static properties and raises events when
 * server replies change it. Actions such as Apply, Quit, RequestRank and QuickChat send requests
 * through GsServer.Instance. The matching Response overloads store each reply and fire the related
 * event, so UI code subscribes to events and reads properties instead of waiting on calls. Try
 * builds bracket data locally and passes it through Response(ScChampionCupInfo), the same path a
 * server update takes. Clear drops per-cup state, and Initialize also resets role data, blocking
 * and the schedule id.
 */
using System;
using System.Collections.Generic;
using com.syvanex.chat;
using com.syvanex.data;
using com.syvanex.fight;

public static class CoffeeSportMgr
{
    #region Events
    /// <summary>
    /// These events carry no arguments. Handlers read the matching static property, which is set
    /// before most of these events are raised.
    /// </summary>
    public static event Action MatchingChanged;
    public static event Action RoundChanged;
    public static event Action RoleChampionCupChanged;
    public static event Action QuitChanged;
    public static event Action DetailChanged;
    public static event Action RewardChanged;
    public static event Action ChartListChanged;
    /// <summary>
    /// Carries the sender role id and the chat content index, forwarded from
    /// Response(ScChatMessageInChampionCup).
    /// </summary>
    public static event Action<int, int> ChatNotify;
    #endregion

    #region Properties
    /// <summary>
    /// Set from GameData by cup id on a ready reply or on round info, or set directly by Try. Null
    /// means no cup is joined, and both Quit and Try branch on that.
    /// </summary>
    public static ChampionCup Cup { get; private set; }
    public static ScRoleChampionCupInfo RoleChampionCups { get; private set; }

    public static ScChampionCupInfo CupInfo { get; private set; }
    public static ScChampionCupFightDetail Detail { get; private set; }

    /// <summary>
    /// Member id of the first self-team entry, or -1 when there is no round info or the team list
    /// is empty.
    /// </summary>
    public static int MyCaptainId {
        get {
            ScChampionCupInfo info = CupInfo;
            return (info != null && info.selfteaminfo.Count > 0 ? info.selfteaminfo.First.Value.memberid : -1);
        }
    }

    /// <summary>
    /// Player count from matching updates; Clear resets it to 1.
    /// </summary>
    public static int Members { get; private set; }
    /// <summary>
    /// Last stage seen in round info. Each new stage is compared with it to set Rising, and Try
    /// stops advancing once it reaches 512.
    /// </summary>
    public static int Stage { get; private set; }

    /// <summary>
    /// The fallbacks 80, 4 and 60 are used while Cup is null, so UI can read these values before a
    /// cup is known.
    /// </summary>
    public static int Capacity { get { return Cup != null ? Cup.number : 80; } }
    public static int RoundTotal { get { return Cup != null ? Cup.rounds : 4; } }
    public static int MatchTime { get { return Cup != null ? Cup.matchTime : 60; } }

    public static ScChampionCupChartList ChartList { get; set; }

    /// <summary>
    /// Write-only; one assignment sets the same flag on DialogMgr, ModalMgr and FormMgr.
    /// </summary>
    public static bool Blocking {
        set {
            DialogMgr.Blocking = value;
            ModalMgr.Blocking = value;
            FormMgr.Blocking = value;
        }
    }

    /// <summary>
    /// Clear replaces it with an empty reply rather than null, so readers need no null check.
    /// </summary>
    public static ScChampionCupReward Reward = new ScChampionCupReward();
    public static bool Rising { get; set; }
    public static int CCScheduleId = 1;

    /// <summary>
    /// Reads the cup list for the current schedule id, which Response(ScChampionCupOpenSet) changes
    /// and Initialize resets to 1.
    /// </summary>
    public static IList<ChampionCup> ChampionCups {
        get {
            return GameData.instance.GetChampionCups(CCScheduleId);
        }
    }
    #endregion
        
    /// <summary>
    /// Full reset: beyond Clear, it also drops role cup data, unblocks input and restores schedule
    /// 1.
    /// </summary>
    public static void Initialize()
    {
        Blocking = false;
        RoleChampionCups = null;
        CCScheduleId = 1;
        Clear();
    }

    /// <summary>
    /// Per-cup reset used after a successful quit or a -2 ready reply. It keeps RoleChampionCups
    /// and CCScheduleId.
    /// </summary>
    public static void Clear()
    {
        Cup = null;
        CupInfo = null;
        Detail = null;
        Rising = false;
        Members = 1;
        Stage = 0;
        Reward = new ScChampionCupReward();
        ChartList = null;
    }

    /// <summary>
    /// A null result is ignored. The player goes to the battle form as the winning role, or when
    /// their resulttable entry has the winning side. Otherwise, including when they have no entry,
    /// the room is cleared and the lose dialog shown.
    /// </summary>
    public static void ShowResult(ScFightResult result) {
        if (result != null) {
            if (result.winrole == Status.UserId) {
                FormMgr.Load("CCBattle");
            } else {
                FightResultInfo info;
                if (result.resulttable.TryGetValue(Status.UserId, out info) && result.winside == info.side) {
                    FormMgr.Load("CCBattle");
                } else {
                    CurrentRoom.instance.Clear();
                    DialogMgr.Load("CCLoseDialog", false);
                }
            }
        }
    }

    #region Actions
    /// <summary>
    /// Sends the ready request only if UserManager.CanBuy allows this cup; the outcome is handled
    /// in Response(ScChampionCupReady).
    /// </summary>
    public static void Apply(ChampionCup cup) {
        if (UserManager.CanBuy(cup) == false) {
            return;
        }
        GsServer.Instance.Send(new CsChampionCupReady(cup.id));
    }

    /// <summary>
    /// With a cup joined, the quit request goes out and QuitChanged fires later, only on a
    /// successful reply. With no cup, listeners are told at once.
    /// </summary>
    public static void Quit() {
        if (Cup != null) {
            GsServer.Instance.Send(new CsChampionCupQuit(Cup.id));
        } else if (QuitChanged != null) {
            QuitChanged();
        }
    }

    /// <summary>
    /// Simulates a round without the server: it builds a ScChampionCupInfo and passes it to
    /// Response(info), which updates Stage and CupInfo and raises RoundChanged. Each call advances
    /// one stage.
    /// </summary>
    public static void Try(ChampionCup cup) {
        ScChampionCupInfo info = new ScChampionCupInfo();
        if (Cup == null) {
            Cup = cup;
            FormMgr.Load("CCBattle");

            // The starting stage counts back from 512 by the round total. With 4 rounds it is 509,
            // and later calls step to 510, 511 and 512.
            info.stage = 512 - cup.rounds + 1;
            info.cuptype = cup.id;
            info.lefttime = 10;

            // Entrants are 2 to the power of the rounds left. With stage 509, 512 - 509 = 3 gives
            // 8, so index 1, 3, 5 and 7 make four pairs: ids 1-2, 3-4, 5-6 and 7-8, named A-B
            // through G-H.
            double matchNum = System.Math.Pow(2, 512 - info.stage);
            for (var index = 1; index <= matchNum; index += 2) {
                ChampionCupMatchPairInfo pairInfo = new ChampionCupMatchPairInfo();
                // The name is the letter offset from 'A' by id minus one, so id 3 becomes C.
                pairInfo.acaptain = ((char)('A' + (char)(index - 1))).ToString();
                pairInfo.acaptainicon = index;
                pairInfo.acaptainid = index;

                pairInfo.bcaptain = ((char)('A' + (char)(index))).ToString();
                pairInfo.bcaptainicon = index + 1;
                pairInfo.bcaptainid = index + 1;

                info.matchinfo.AddLast(pairInfo);
            }

            // Five team members follow; the first is the current user, so MyCaptainId returns
            // their id.
            ChampionCupSelfFightDetail detailInfo = new ChampionCupSelfFightDetail();
            detailInfo.memberid = UserManager.GetUserId();
            detailInfo.membername = "A";
            detailInfo.membericon = 1;
            detailInfo.serverid = GsServer.Instance.serverId;
            info.selfteaminfo.AddLast(detailInfo);

            detailInfo = new ChampionCupSelfFightDetail();
            detailInfo.memberid = 2;
            detailInfo.membername = "A2";
            detailInfo.membericon = 2;
            detailInfo.serverid = GsServer.Instance.serverId;
            info.selfteaminfo.AddLast(detailInfo);

            detailInfo = new ChampionCupSelfFightDetail();
            detailInfo.memberid = 3;
            detailInfo.membername = "A3";
            detailInfo.membericon = 3;
            detailInfo.serverid = GsServer.Instance.serverId;
            info.selfteaminfo.AddLast(detailInfo);

            detailInfo = new ChampionCupSelfFightDetail();
            detailInfo.memberid = 4;
            detailInfo.membername = "A4";
            detailInfo.membericon = 4;
            detailInfo.serverid = GsServer.Instance.serverId;
            info.selfteaminfo.AddLast(detailInfo);

            detailInfo = new ChampionCupSelfFightDetail();
            detailInfo.memberid = 5;
            detailInfo.membername = "A4";
            detailInfo.membericon = 5;
            detailInfo.serverid = GsServer.Instance.serverId;
            info.selfteaminfo.AddLast(detailInfo);
        } else {
            // Once Stage reaches 512, further calls do nothing.
            if (Stage >= 512) {
                return;
            }
            info.stage = Stage + 1;
            info.cuptype = cup.id;
            info.lefttime = 10;

            // Every pair's a side is marked the winner and copied into prematchinfo, and its id is
            // kept in order for the next bracket.
            List<int> win = new List<int>();
            foreach (var pairInfo in CupInfo.matchinfo) {
                pairInfo.wincaptainid = pairInfo.acaptainid;
                info.prematchinfo.AddLast(pairInfo);     
                win.Add(pairInfo.acaptainid);
            }
            
            int i = 0;
            if (win.Count > 1) {
                // Adjacent winners are paired: 1, 3, 5, 7 gives 1 vs 3 and 5 vs 7; then 1, 5 gives
                // 1 vs 5.
                for (i = 0; i < win.Count; i += 2) {
                    ChampionCupMatchPairInfo pairInfo = new ChampionCupMatchPairInfo();
                    int acaptain = win[i];
                    int bcaptain = win[i + 1];

                    pairInfo.acaptain = ((char)('A' + (char)(acaptain - 1))).ToString();
                    pairInfo.acaptainicon = acaptain;
                    pairInfo.acaptainid = acaptain;

                    pairInfo.bcaptain = ((char)('A' + (char)(bcaptain - 1))).ToString();
                    pairInfo.bcaptainicon = bcaptain;
                    pairInfo.bcaptainid = bcaptain;

                    info.matchinfo.AddLast(pairInfo);
                }
            }

            // With a single winner the pairing loop is skipped and i stays 0, so a pair with only
            // an a side is added. With no winners nothing is added.
            if (i < win.Count) {
                ChampionCupMatchPairInfo pairInfo = new ChampionCupMatchPairInfo();
                int acaptain = win[i];
                pairInfo.acaptain = ((char)('A' + (char)(acaptain - 1))).ToString();
                pairInfo.acaptainicon = acaptain;
                pairInfo.acaptainid = acaptain;

                info.matchinfo.AddLast(pairInfo);
            }

            // Team members carry over unchanged from the previous round info.
            foreach (var detail in CupInfo.selfteaminfo) {
                info.selfteaminfo.AddLast(detail);
            }
        }
        
        Response(info);
    }

    /// <summary>
    /// Requests one page of the ranking of the given type.
    /// </summary>
    public static void RequestRank(int type, int page) {
        GsServer.Instance.Send(new CsChampionCupChartList(type, page));
    }
    #endregion

    #region Responses
    /// <summary>
    /// Stores the chart page, then notifies ChartListChanged.
    /// </summary>
    public static void Response(ScChampionCupChartList chart) {
        ChartList = chart;
        if (ChartListChanged != null) {
            ChartListChanged();
        }
    }

    /// <summary>
    /// Ranking lookup by name, using the same type values as the paged request.
    /// </summary>
    public static void RequestRank(int type, string name) {
        GsServer.Instance.Send(new CsChampionCupChartPageByName(type, name));
    }

    /// <summary>
    /// On 0 the cup is recorded and the matching dialog opened; -1 does nothing. On -2, state is
    /// cleared and CanBuy is rerun for the cup with its result discarded. -3 and any other code
    /// show Callboard message 829.
    /// </summary>
    public static void Response(ScChampionCupReady ready) {
        switch (ready.res) {
            case 0:
                Cup = GameData.instance.GetChampionCup(ready.cuptype);
                DialogMgr.Load("CCMatching", false);
                break;
            case -1:
                break;
            case -2:
                Clear();
                ChampionCup cup = GameData.instance.GetChampionCup(ready.cuptype);
                if(cup != null) {
                    UserManager.CanBuy(cup);
                }
                break;
            case -3:
                Callboard.Show(829);
                break;
            default:
                Callboard.Show(829);
                break;
        }
    }

    /// <summary>
    /// Updates the head count while matching and notifies MatchingChanged.
    /// </summary>
    public static void Response(ScChampionCupListNum num)
    {
        Members = num.rolenum;
        if (MatchingChanged != null) {
            MatchingChanged();
        }
    }

    public static void Response(ScChampionCupInfo info)
    {
        // Rising must be computed before Stage is overwritten. It is true only when the new stage
        // is higher, as from 509 to 510, and false when the same stage repeats.
        Rising = info.stage > Stage;
        Stage = info.stage;
        CupInfo = info;
        // Cup is re-resolved from cuptype, so it follows the reply's cup even if Try set one
        // locally.
        Cup = GameData.instance.GetChampionCup(info.cuptype);

        if (RoundChanged != null) {
            RoundChanged();
        }
    }

    public static void Response(ScRoleChampionCupInfo info)
    {
        RoleChampionCups = info;
        if (RoleChampionCupChanged != null) {
            RoleChampionCupChanged();
        }
    }

    public static void Response(ScChampionCupQuit quit)
    {
        // Only a SUCCESS result clears state and notifies; other results leave the cup joined and
        // fire nothing.
        if (quit.res == ScChampionCupQuit.SUCCESS) {
            Clear();
            if (QuitChanged != null) {
                QuitChanged();
            }
        }
    }

    public static void Response(ScChampionCupFightDetail detail)
    {
        Detail = detail;
		if (DetailChanged != null) {
			DetailChanged();
		}
    }

    public static void Response(ScChampionCupReward reward)
    {
        // The whole Reward object is replaced, not merged.
        Reward = reward;
        if (RewardChanged != null) {
            RewardChanged();
        }
    }

    public static void Response(ScChampionCupChartNotFing fing)
    {
        Callboard.Show(828);
    }

    /// <summary>
    /// Changes which schedule ChampionCups reads. No event is raised here.
    /// </summary>
    public static void Response(ScChampionCupOpenSet set) {
        CCScheduleId = set.setid;
    }
    #endregion

    #region ChatAction
    /// <summary>
    /// Sends a preset chat entry by id; received chat messages are relayed through ChatNotify.
    /// </summary>
    public static void QuickChat(int chatid) {
        GsServer.Instance.Send(new CsChatMessageInChampionCup(chatid));
    }

    public static void Response(ScChatMessageInChampionCup msg) {
        if (ChatNotify != null)
        {
            ChatNotify(msg.roleid, msg.contentindex);
        }
    }
    #endregion
}
