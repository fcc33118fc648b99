// The social and competition jobs of the lobby as the program joins them: the request through the manager method
// (or panel) a window's button calls, read back as the client sent it; the answer pushed as the server's message and
// run on the main thread, checked where the job's windows read it.
using System.Collections.Generic;
using System.Reflection;
using com.syvanex.chart;
using com.syvanex.data;
using com.syvanex.fight;
using com.syvanex.friend;
using com.syvanex.item;
using com.syvanex.society;
using com.syvanex.user;
using UnityEngine;
using Xunit;

[Collection("UserManager")]
public class SocialJobTests
{
    const int Me = 1001;

    public SocialJobTests()
    {
        UserManager.Reset();
        new ScUserInfo(Me, new Property { rank = 20, name = "Ann", iconid = 3 }).run();
    }

    [Fact]
    public void FriendRequestSentByIdBecomesAFriendWhenConfirmed()
    {
        using (var gs = new ServerPeer())
        {
            gs.Push(new ScFriendList());   // the login sync: no friends yet
            Assert.True(FriendManager.Request(2001));
            Assert.Equal(2001, gs.Next<Request>().targetid);

            gs.Push(new ScRequestConfirmed(2001, new Property { name = "Bob" }, 0, new FightInfo()));
            Assert.True(FriendManager.isFriend(2001));
            Assert.Equal("Bob", FriendManager.getFriend(2001).property.name);
            Assert.Equal(1, FriendManager.onlineFriendCount);
            // A second request to a friend is refused on the client.
            Assert.False(FriendManager.Request(2001));
            gs.Push(new ScFriendList());
        }
    }

    [Fact]
    public void CreatedGuildArrivesAsTheSocietyInfoWithThePlayerAsCaptain()
    {
        SocietyManager.Initialize();
        using (var gs = new ServerPeer())
        {
            SocietyManager.Create("Wolves", 2, 5, 1);   // GuildCreator.onGemCreate
            var cs = gs.Next<CsCreate>();
            Assert.Equal("Wolves", cs.name);
            Assert.Equal(5, cs.flag);
            Assert.Equal(1, cs.moneytype);

            gs.Push(new ScCreateRet(Me, 0));
            Assert.False(SocietyManager.HasJoin());
            gs.Push(new ScSocietyInfo { id = 77, icon = 2, flag = 5, name = "Wolves", owner = Me, level = 1, capacity = 20 });
            Assert.True(SocietyManager.HasJoin());
            Assert.True(SocietyManager.IsMyClan(77));
            Assert.True(SocietyManager.IsCaptain);
            Assert.Equal(5, SocietyManager.GetFlag());
        }
        SocietyManager.Initialize();
    }

    [Fact]
    public void EndlessShopExchangeIsPaidFromTheBillAndMarkedForToday()
    {
        SocietyManager.Initialize();
        var item = new EndlessExchange { id = 7, cost = 30 };
        using (var gs = new ServerPeer())
        {
            gs.Push(new ScEndlessMoney(50));
            Assert.Equal(50, SocietyManager.SocietyBill);

            SocietyManager.GoExchange(item);   // ExchangeDialog's buy button
            Assert.Equal(7, gs.Next<CsEndlessExchange>().id);
            gs.Push(new ScEndlessExchangeRes(7, 0));
            Assert.True(SocietyManager.IsExchanged(7));

            // Bought today: a second exchange is not sent; the next message out is the one after it.
            SocietyManager.GoExchange(item);
            SocietyManager.RequestExchanged();
            Assert.IsType<CsGetEndlessExchangedItems>(gs.Next<xio.Protocol>());
        }
        SocietyManager.Initialize();
    }

    [Fact]
    public void LeagueTeamIsCreatedWithThePlayerAndSyncedAsTheOwnTeam()
    {
        MatchManager.Initialize();
        int created = 0;
        System.Action onCreated = () => created++;
        MatchManager.CreateSuccess += onCreated;
        try
        {
            using (var gs = new ServerPeer())
            {
                MatchManager.InitCreate();
                MatchManager.CreateDetail.name = "Hawks";   // MatchCreateTeam's inputs
                MatchManager.CreateTeam();
                var cs = gs.Next<CsLeagueCreateTeam>();
                Assert.Equal("Hawks", cs.info.name);
                Assert.Equal(new List<int> { Me }, cs.member);

                gs.Push(new ScLeagueCreateTeam(0));
                Assert.Equal(1, created);
                var members = new LinkedList<LeagueMemberInfo>();
                members.AddLast(new LeagueMemberInfo(Me, "Ann", 0, 0, 20, 3, 1));
                gs.Push(new ScLeagueTeamDetail(9, new LeagueTeamDetail("Hawks", 1, "", "", ""), 0, 0, 5, 3, 0, 0, 0, new HashSet<int>(), members));
                Assert.Equal(9, MatchManager.TeamId);
                Assert.Equal("Hawks", MatchManager.TeamName);
                Assert.True(MatchManager.IsHeroCaptain);
            }
        }
        finally
        {
            MatchManager.CreateSuccess -= onCreated;
            MatchManager.Initialize();
        }
    }

    // The season panel's final tab, then its team tab within 10 s: the bracket still asks for its own stages.
    [Fact]
    public void LeagueGroupBracketOpenedJustAfterTheFinalAsksForItsStages()
    {
        MatchManager.Initialize();
        // Each plan asks at most every 10 s from a time of 0, so the panel opens after the client's first 10 s.
        while (Time.realtimeSinceStartup <= 10) System.Threading.Thread.Sleep(100);
        var finalGo = new GameObject("final");
        var groupGo = new GameObject("group");
        var buttons = new GameObject("buttons");
        try
        {
            using (var gs = new ServerPeer())
            {
                finalGo.SetActive(false);
                var final = finalGo.AddComponent<MatchFinalPlan>();
                final.ob = final.team1 = final.team2 = buttons;
                finalGo.SetActive(true);
                Assert.Equal(1, gs.Next<CsLeagueMatchInfo>().stage);
                finalGo.SetActive(false);

                groupGo.SetActive(false);
                var group = groupGo.AddComponent<MatchGroupPlan>();
                group.type = MatchGroupPlan.Type.Stage32;
                group.button = new[] { buttons.AddComponent<UIImageButton>() };
                groupGo.SetActive(true);
                Assert.Equal(16, gs.Next<CsLeagueMatchInfo>().stage);
                Assert.Equal(8, gs.Next<CsLeagueMatchInfo>().stage);
            }
        }
        finally
        {
            Object.DestroyImmediate(finalGo);
            Object.DestroyImmediate(groupGo);
            Object.DestroyImmediate(buttons);
            MatchManager.Initialize();
        }
    }

    [Fact]
    public void PreFinalPanelShowsTheStageTimeTheServerSent()
    {
        const int stagetime = 30 * 24 * 3600;   // 31 January 2013, server time
        var go = new GameObject("PreFinal");
        go.SetActive(false);
        var panel = go.AddComponent<MatchState_PreFinal>();
        panel.time = go.AddComponent<UILabel>();
        try
        {
            using (var gs = new ServerPeer())
            {
                gs.Push(new ScLeagueStatus(ScLeagueStatus.END, 1, 0, stagetime));   // the qualifier is over
                go.SetActive(true);
                Assert.Contains(CalendarUtil.timeToServer(stagetime).ToString("MM月dd日HH时"), panel.time.text);
            }
        }
        finally
        {
            MatchManager.Response(new ScLeagueStatus());
            Object.DestroyImmediate(go);
        }
    }

    [Fact]
    public void RankedTeamInvitesAFriendAndReadiesWithItsRankType()
    {
        RankManager.rankplayers.Clear();
        using (var gs = new ServerPeer())
        {
            RankManager.Create(1);   // MainWindow.GoQuickGame for a ranked mode
            RankManager.RankInvite(2002);
            var invite = gs.Next<CsRankInvite>();
            Assert.Equal(2002, invite.inviteeid);
            Assert.Equal(1, invite.ranktype);

            gs.Push(new ScRankAddPlayer(new RankPlayerInfo(2002, 15, "Bob", 1, new Dictionary<int, int>(), new Dictionary<int, int>(), 0, 1, 0, 0)));
            Assert.Equal(2, RankManager.rankplayers.Count);
            Assert.True(RankManager.isOwner());
            Assert.True(RankManager.contains(2002));

            RankManager.Ready();   // QualifyingWindow's ready button
            var ready = gs.Next<CsRankReady>();
            Assert.Equal(0, ready.ready);
            Assert.Equal(1, ready.ranktype);
        }
        RankManager.rankplayers.Clear();
    }

    [Fact]
    public void ChampionCupSignUpIsPaidInGemsAndFollowsTheRounds()
    {
        CoffeeSportMgr.Initialize();
        var cup = new ChampionCup { id = 3, gem = 10, rounds = 4, number = 32 };
        GameData.instance.championCups[cup.id] = cup;
        try
        {
            using (var gs = new ServerPeer())
            {
                gs.Push(new ScAcountSync(10, 0, 0));
                CoffeeSportMgr.Apply(cup);   // ChampionCupItem's apply button
                Assert.Equal(3, gs.Next<CsChampionCupReady>().cuptype);
                gs.Push(new ScChampionCupReady(0, 3));
                Assert.Same(cup, CoffeeSportMgr.Cup);

                var info = new ScChampionCupInfo { stage = 509, cuptype = 3 };
                info.selfteaminfo.AddLast(new ChampionCupSelfFightDetail { memberid = Me });
                gs.Push(info);
                Assert.Equal(509, CoffeeSportMgr.Stage);
                Assert.True(CoffeeSportMgr.Rising);
                Assert.Equal(Me, CoffeeSportMgr.MyCaptainId);
                Assert.Equal(32, CoffeeSportMgr.Capacity);
            }
        }
        finally
        {
            GameData.instance.championCups.Remove(cup.id);
            CoffeeSportMgr.Initialize();
        }
    }

    [Fact]
    public void KillRankingPanelAsksForItsChartAndEnablesTheClaimForARankedPlayer()
    {
        using (var gs = new ServerPeer())
        {
            var go = new GameObject("KillRanking");
            var art = new GameObject("art");   // the list stays off: its rows are scene art
            try
            {
                go.SetActive(false);
                art.SetActive(false);
                var panel = go.AddComponent<KillRankingPanel>();
                panel.rankListMgr = art.AddComponent<RankingListMgr>();
                panel.getprizeBtn = Button("getprize");
                panel.help = panel.pageUpBtn = panel.pageDownBtn = panel.share = Button("button");
                panel.rank = go.AddComponent<UILabel>();
                panel.kills = new GameObject("kills").AddComponent<UILabel>();
                panel.userName = new GameObject("name").AddComponent<UILabel>();
                panel.friendOnlyBtn = new GameObject("friend").AddComponent<UIImageButton>();
                go.SetActive(true);
                panel.getprizeBtn.isEnabled = false;

                panel.OnShow();   // RankingWindow shows the kill tab
                var cs = gs.Next<CsGetChart>();
                Assert.Equal(CsGetChart.TYPE_KILL, cs.charttype);
                Assert.Equal(0, cs.pageindex);

                gs.Push(new ScMyWeekKill(40, 3, 0, 0));
                Assert.True(panel.getprizeBtn.isEnabled);
                Assert.Equal("Ann", panel.userName.text);
            }
            finally
            {
                Object.DestroyImmediate(go);
                Object.DestroyImmediate(art);
            }
        }
    }

    [Fact]
    public void QuickGameAsksForLinesAndTheAnswerPicksOne()
    {
        EquipTables.Load();   // the global config the answer reads
        var go = new GameObject("MainWindow");
        go.SetActive(false);
        using (var gs = new ServerPeer())
        {
            typeof(MainWindow).GetMethod("OnQuickGame", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(go.AddComponent<MainWindow>(), new object[] { go });
            Object.DestroyImmediate(go);
            gs.Next<CsShowLineStatus>();
            gs.Push(new ScLineInfo(new List<int> { 0, 0, 0 }));
            Assert.Equal(2, FightManager.currentLine);   // rank 20 starts at the third
        }
    }

    [Fact]
    public void QuickGameWithFewerThanThreeLinesPicksTheFirst()
    {
        EquipTables.Load();
        var go = new GameObject("MainWindow");
        go.SetActive(false);
        using (var gs = new ServerPeer())
        {
            typeof(MainWindow).GetMethod("OnQuickGame", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(go.AddComponent<MainWindow>(), new object[] { go });
            Object.DestroyImmediate(go);
            gs.Next<CsShowLineStatus>();
            gs.Push(new ScLineInfo(new List<int> { 0, 0 }));
            Assert.Equal(0, FightManager.currentLine);   // rank 20, but there is no third line
            Assert.False(FightManager.quickGame);        // the answer was taken whole
        }
    }

    // The guild challenge panel's obtain button claims the reward with its request.
    [Fact]
    public void GuildChallengeObtainButtonClaimsTheReward()
    {
        var go = new GameObject("ClanCrafts");
        go.SetActive(false);
        var crafts = go.AddComponent<ClanCrafts>();
        var buttons = new[] { "exchange", "RankClan", "RankPerson", "check", "obtain", "start" };
        foreach (string name in buttons) typeof(ClanCrafts).GetField(name).SetValue(crafts, new GameObject(name));
        crafts.records = new ClanCrafts.ClanRecord[0];
        go.SetActive(true);
        try
        {
            using (var gs = new ServerPeer())
            {
                UIEventListener.Get(crafts.obtain).onClick(crafts.obtain);
                gs.Next<CsGetReward>();
            }
        }
        finally
        {
            foreach (string name in buttons) Object.DestroyImmediate((GameObject)typeof(ClanCrafts).GetField(name).GetValue(crafts));
            Object.DestroyImmediate(go);
        }
    }

    static UIButton Button(string name)
    {
        var go = new GameObject(name);
        go.AddComponent<BoxCollider>();
        return go.AddComponent<UIButton>();
    }
}
