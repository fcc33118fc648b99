// The lobby's activity jobs as the program joins them: the button's manager call sends its Cs message to the
// loopback game server (ServerPeer), and the server's Sc answer, run on the main thread by ThreadSyncher, leaves
// the state and raises the events the windows read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.syvanex.data;
using com.syvanex.item;
using com.syvanex.mail;
using com.syvanex.shop;
using com.syvanex.task;
using com.syvanex.user;
using Xunit;

/// <summary>
/// xUnit runs the tests of one collection one after another, so the static UserManager state is
/// never shared by two tests at once.
/// </summary>
[Collection("UserManager")]
public class ActivityJobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test.
    /// </summary>
    public ActivityJobTests()
    {
        UserManager.Reset();
        ActivityManager.Initialize();
    }

    [Fact]
    public void TalentPointBuysALevelThatTheServerConfirms()
    {
        // The talent table is private, so talent 901 is added to it by reflection.
        var talents = (Dictionary<int, Talent>)typeof(GameData)
            .GetField("talents", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameData.instance);
        // perLevel 10: one confirmed level gives HPAcc 1 × 10 = 10.
        talents[901] = new Talent { id = 901, type = 1, maxLevel = 3, perLevel = 10, name = "hp" };
        using (var gs = new ServerPeer())
        {
            gs.Push(new ScTalentSync(0, new Dictionary<int, int>(), 2, new Dictionary<int, int>()));

            TalentManager.GoAddTalent(901);          // TalentDlg's add button
            Assert.Equal(901, gs.Next<CsAddTalent>().talentid);

            // The level is counted only on the server's answer, not on the request.
            gs.Push(new ScAddTalent(901, 1));
            Assert.Equal(1, TalentManager.GetTalentPoint(901));
            Assert.Equal(10, TalentManager.HPAcc);
        }
    }

    [Fact]
    public void GemGachaStaysBusyUntilThePrizeScreenCompletesIt()
    {
        IList<int> prize = null;
        Action<IList<int>> onPrize = p => prize = p;
        ActivityManager.GachaPrize += onPrize;
        try
        {
            using (var gs = new ServerPeer())
            {
                // Per the assert, the draw is sent with 10 as its multiple.
                ActivityManager.GemGacha(10);        // GachaWindow's gem draw
                Assert.Equal(10, gs.Next<CsGemGacha>().multiple);

                gs.Push(new ScGachaResult(new List<int> { 301, 302 }, new List<int> { 0, 1 }));
                Assert.Equal(new[] { 301, 302 }, prize);
                Assert.Same(prize, GachaPrizeDialog.itemids);

                // Next reads messages in order, so the draw of 5 being the next message proves
                // this one was never sent.
                ActivityManager.GemGacha(1);         // not sent while the prize screen is up
                ActivityManager.CompleteGacha();     // GachaPrizeDialog's confirm
                ActivityManager.GemGacha(5);
                Assert.Equal(5, gs.Next<CsGemGacha>().multiple);
            }
        }
        finally
        {
            ActivityManager.GachaPrize -= onPrize;
            // The busy state is static; completing it here frees it for later tests even if an
            // assert failed.
            ActivityManager.CompleteGacha();
        }
    }

    [Fact]
    public void RouletteDrawHoldsTheServersPrize()
    {
        int done = 0;
        Action onDone = () => done++;
        ActivityManager.LotteryDone += onDone;
        try
        {
            using (var gs = new ServerPeer())
            {
                ActivityManager.GoGemLottery(5, (int)RoulettePlate.Type.Normal);   // RoulettePanel's play
                Assert.Equal(5, gs.Next<CsGemLottery>().multiple);

                // Lottery 12 with value 300 is kept as the player's only lottery.
                gs.Push(new ScGemLottery(new LotteryInfo(12, 300)));
                Assert.Equal(1, done);
                Assert.Equal(12, ActivityManager.mylotterys.Single().id);
                Assert.Equal(300, ActivityManager.mylotterys.Single().value);
            }
        }
        finally
        {
            ActivityManager.LotteryDone -= onDone;
        }
    }

    // The advanced roulette's cell cover: a refill (DoReset) during a slide, then a slide in the same frame, ends the
    // old slide, so the cell's completion runs once.
    [Fact]
    public void CoverRefilledDuringASlideCompletesTheNextSlideOnce()
    {
        var go = new UnityEngine.GameObject("block");
        try
        {
            var block = go.AddComponent<BlockAnimation>();
            block.left = new UnityEngine.GameObject("left").transform;
            block.right = new UnityEngine.GameObject("right").transform;
            block.left.parent = block.right.parent = go.transform;
            int completed = 0;
            // The first close runs for one 0.05 s frame, so it is still sliding when the refill
            // and second close come.
            block.DoReset(false);
            block.DoClose(true, () => completed++);
            UnityEngine.PlayerLoop.Step(0.05f);

            block.DoReset(false);
            block.DoClose(true, () => completed++);
            // Twenty steps of 0.05 s give the slide a second to finish.
            for (int i = 0; i < 20; i++) UnityEngine.PlayerLoop.Step(0.05f);

            Assert.Equal(1, completed);
            Assert.True(block.closed);
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(go);
        }
    }

    [Fact]
    public void BroadcastRedPacketIsGrabbedAndLeavesTheBoard()
    {
        HongbaoData shown = null;
        int tickets = -1;
        Action<HongbaoData> onPacket = d => shown = d;
        Action<int> onRet = t => tickets = t;
        ActivityManager.RedPacket += onPacket;
        ActivityManager.RedPacketRet += onRet;
        try
        {
            using (var gs = new ServerPeer())
            {
                // Packet 41 from Bob; the 30 and 100 are not checked here.
                gs.Push(new ScHongbaoBrd(41, 30, 100, "Bob"));
                Assert.Equal("Bob", shown.data.name);

                ActivityManager.GrabHongBao(41);     // RedPacketBoard's grab
                Assert.Equal(41, gs.Next<CsGetHongbao>().hongbaoid);

                // Per the asserts, the grab answer gives 5 tickets and drops packet 41 from
                // HongBaos.
                gs.Push(new ScGetHongbao(41, 5));
                Assert.Equal(5, tickets);
                Assert.False(ActivityManager.HongBaos.ContainsKey(41));
            }
        }
        finally
        {
            ActivityManager.RedPacket -= onPacket;
            ActivityManager.RedPacketRet -= onRet;
        }
    }

    [Fact]
    public void RechargeOrderReachesThePayDelegateAndGemsComeOnlyFromTheServer()
    {
        RechargeTables.Load();
        // The server id is global, so it is restored in the finally block.
        int serverId = GsServer.Instance.serverId;
        try
        {
            using (var gs = new ServerPeer())
            {
                var pay = gs.Scene.AddComponent<PayProbe>();
                // With order 123 and server 7, the serial checked below is 1230007; the server id
                // also ends the bought line.
                GsServer.Instance.serverId = 7;

                // Index 2 is the third tier: id 103, which pays 30 in the test table.
                RechargeManager.Recharge(2);         // GemExchangePanel's tier button
                Assert.Equal(103, gs.Next<CsAddCashReq>().cashitemid);

                gs.Push(new ScAddCashOrderInfo(103, 123L));
                Assert.Equal("钻石 30 1230007 7", pay.bought);
                Assert.Equal(0, UserManager.GetGem());   // the pay call credits nothing

                gs.Push(new ScAddCashRes(0, 103, "1230007"));
                // The 300 gems come only from this account sync, never from the pay call or the
                // cash answer.
                gs.Push(new ScAcountSync(300, 0, 0));
                Assert.Equal("1230007", pay.completed);
                Assert.Equal(300, UserManager.GetGem());
            }
        }
        finally
        {
            GsServer.Instance.serverId = serverId;
        }
    }

    [Fact]
    public void ServerCashListSetsTheTierTheOrderSendsAndPays()
    {
        RechargeTables.Load();
        // ScCashList overwrites the static tiers, so a copy is kept to restore them.
        var tiers = (RechargeInfo[])RechargeManager.rechargeGems.Clone();
        try
        {
            using (var gs = new ServerPeer())
            {
                var pay = gs.Scene.AddComponent<PayProbe>();
                // List entries fill the tiers in order: 201 goes to index 0 and 202 to index 1;
                // index 2 keeps 103.
                gs.Push(new ScCashList(new LinkedList<CashItem>(new[] { new CashItem(201, 60, 0, 6, 0, 0), new CashItem(202, 300, 30, 30, 1, 0) })));
                Assert.Equal(103, RechargeManager.rechargeGems[2].id);   // tiers the list does not reach keep the table's
                // The update changes 202's fourth field to 28, which is the amount the pay call
                // shows.
                gs.Push(new ScCashListUpdate(new CashItem(202, 320, 40, 28, 1, 0)));

                RechargeManager.Recharge(1);
                Assert.Equal(202, gs.Next<CsAddCashReq>().cashitemid);
                gs.Push(new ScAddCashOrderInfo(202, 9L));
                // Only the prefix is checked; the serial depends on order 9 and the current server
                // id.
                Assert.StartsWith("钻石 28 ", pay.bought);
            }
        }
        finally
        {
            // The copy goes back into the same array rather than replacing it, so any holder of
            // rechargeGems sees the old tiers again.
            Array.Copy(tiers, RechargeManager.rechargeGems, tiers.Length);
        }
    }

    [Fact]
    public void WeekCardBoughtWithGemsRunsUntilItsSyncedEnd()
    {
        using (var gs = new ServerPeer())
        {
            // 100 gems, enough for the 80-gem card.
            gs.Push(new ScAcountSync(100, 0, 0));

            ActivityManager.GoBuyCard(new Card { id = ActivityManager.WeekCardA, priceGem = 80, renewGem = 60 });   // WeekCardWindow
            Assert.Equal(ActivityManager.WeekCardA, gs.Next<CsBuyCard>().cardid);

            gs.Push(new ScWeekCardSync(ActivityManager.WeekCardA, CalendarUtil.diffTimeFromBase(DateTime.Now.AddDays(7))));
            // The end is 7 days from now; the 60 s margin covers the time between the sync and
            // this read.
            Assert.InRange(ActivityManager.leftWeekCardATime(), 7 * ActivityManager.SecondPerDay - 60, 7 * ActivityManager.SecondPerDay);
            // Card B was never synced, so its time left is negative.
            Assert.True(ActivityManager.leftWeekCardBTime() < 0);
        }
    }

    [Fact]
    public void ScoreRewardClaimMarksTheHeldInfoTaken()
    {
        // The claim is sent by PrizePanel's own button handler (CsGetScoreReward), which needs the panel's art.
        ScScoreRewardInfo seen = null;
        Action<ScScoreRewardInfo> onInfo = i => seen = i;
        UserManager.onScoreRewardInfo += onInfo;
        try
        {
            using (var gs = new ServerPeer())
            {
                gs.Push(new ScScoreRewardInfo(10, 20, 30, 40, 0.5f, 0));
                Assert.Equal(0, seen.rewardstatu);

                gs.Push(new ScGetScoreReward(100, 0));
                // Same object: the claim updates the held info in place rather than replacing it.
                Assert.Same(UserManager.scoreRewardInfo, seen);
                Assert.Equal(1, seen.rewardstatu);
            }
        }
        finally
        {
            UserManager.onScoreRewardInfo -= onInfo;
        }
    }

    [Fact]
    public void DailyTaskRewardClaimMarksTheTaskTaken()
    {
        int advanced = 0;
        Action<int> onAdvance = id => advanced = id;
        ActivityManager.DailyTaskAdvance += onAdvance;
        try
        {
            using (var gs = new ServerPeer())
            {
                gs.Push(new ScDailyTaskSync(new Dictionary<int, int> { { 5, 3 } }));
                Assert.Equal(3, ActivityManager.GetDailyTaskProgress(5));

                ActivityManager.RequestDailyTaskReward(5);   // TaskEntry's claim
                Assert.Equal(5, gs.Next<CsGetDailyTaskReward>().taskid);

                gs.Push(new ScGetDailyTaskReward(5));
                // A progress of -1 marks the task's reward as taken.
                Assert.Equal(-1, ActivityManager.GetDailyTaskProgress(5));
                Assert.Equal(5, advanced);
            }
        }
        finally
        {
            ActivityManager.DailyTaskAdvance -= onAdvance;
        }
    }

    [Fact]
    public void MailAttachmentTakenRemovesItsMail()
    {
        MailManager.Initialize();
        using (var gs = new ServerPeer())
        {
            MailManager.RequestList();               // MailBoxWindow on show
            gs.Next<CsGetMailList>();
            gs.Push(new ScGetMailList(new LinkedList<MailSummuryInfo>(new[] {
                new MailSummuryInfo(7, 1, 0, 0, "GM", "gift", 1), new MailSummuryInfo(8, 1, 0, 0, "GM", "news", 0) })));

            // The list keeps the server's order, so its first entry is mail 7.
            MailManager.RequestDetail(MailManager.maillist.First.Value);
            Assert.Equal(7, gs.Next<CsGetMailDetail>().mailid);
            gs.Push(new ScGetMailDetail(7, "hi", "GM", new List<MailAttachInfo>()));

            Assert.True(MailManager.RequestAttach());   // MailDetailModal's take
            Assert.Equal(7, gs.Next<CsGetMailAttach>().mailid);
            gs.Push(new ScGetMailAttach(7));
            // Only mail 8 is left after mail 7 is removed.
            Assert.Equal(8, MailManager.maillist.Single().mailid);
            Assert.True(MailManager.UnReads);
            Assert.Null(MailManager.MailDetail);
        }
    }
}

/// <summary>The platform pay call, recorded; like DefaultDelegate it pays nothing.</summary>
public class PayProbe : DefaultDelegate
{
    public string bought;
    public string completed;

    public override void TriggerBuy(string itemName, int rmb, string serialID, int serverId)
    {
        bought = itemName + " " + rmb + " " + serialID + " " + serverId;
    }

    public override void OnChargeComplete(int cash, string order)
    {
        completed = order;
    }
}

/// <summary>The seven gem tiers (ids 101..107, tier 3 pays 30) RechargeManager reads once, and no honor tiers.</summary>
static class RechargeTables
{
    public static void Load()
    {
        // The table store is private and static; it is created when still null, so other tests'
        // tables are kept.
        var field = typeof(Config).GetField("gameDatas", BindingFlags.NonPublic | BindingFlags.Static);
        var tables = (Dictionary<Type, object>)field.GetValue(null);
        if (tables == null) Config.initGameData(tables = new Dictionary<Type, object>());
        tables[typeof(RechargeGemMgr)] = new RechargeGemMgr {
            RechargeGem = Enumerable.Range(1, 7).Select(i => new RechargeGem { id = 100 + i, rmb = 10 * i, gem = 100 * i }).ToList() };
        tables[typeof(RechargeHonorMgr)] = new RechargeHonorMgr { RechargeHonor = new List<RechargeHonor>() };
        // The static constructor runs only if it has not already run. A RechargeManager
        // initialised earlier keeps the tiers it read then.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RechargeManager).TypeHandle);
    }
}
