/*
 * Holds the client-side state of shop and event activities and the calls around them: paid cards,
 * gifts, gem and golden lotteries, liveness rewards, VIP gifts, daily tasks, gacha draws and red
 * packets. Methods prefixed Go, Request or Buy check local state, then send a request through
 * GsServer; the server's answers come back through the Sync methods and the Response overloads.
 * These overwrite the shared static fields and raise the matching event so that UI code can
 * redraw. Initialize clears the per-session fields. The time helpers at the end turn server
 * timestamps and second counts into remaining time and display text. VipAddition adds up VIP
 * bonuses over a list of gifts.
 */
using UnityEngine;
using System;
using System.Text;
using com.syvanex.data;
using com.syvanex.shop;
using System.Collections.Generic;
using com.syvanex.task;

public static class ActivityManager
{
    /// <summary>
    /// Used by GetPreferedNotOwnedGift as both the highest gift id and the total number of gifts,
    /// so owning that many gifts counts as owning them all.
    /// </summary>
    public const int MaxGiftID = 8;

    /// <summary>
    /// Card ids shared by the purchase requests, the sync handlers, GetCardLeftTime and the icon
    /// and day lookups.
    /// </summary>
    public const int MonthCard = 1;
    public const int WeekCardA = 2;
    public const int WeekCardB = 3;

    /// <summary>
    /// Fixed-length spans: a year is 365 days (31536000 s) and a month is 30 days (2592000 s); all
    /// of them fit in an int.
    /// </summary>
    public const int SecondPerYear = 365*24*3600;
    public const int SecondPerMonth = 30*24*3600;
    public const int SecondPerDay = 24*3600;
    public const int SecondPerHour = 3600;
    public const int SecondPerMinute = 60;
    public const int MaxLiveLevel = 4;

    public static event Action LotteryDone;
    public static event Action LotteryInfo;
    public static event Action<int> LuckTicket;
    public static event Action<bool> LiveChanged;
    public static event Action<int> ExchangeTicket;
    public static event Action<int> ExchangeRes;
    public static event Action<int> GiftObtain;
    public static event Action<int> CardObtain;
    public static event Action<string> LotteryMsg;
    public static event Action AdvancedGifts;
    public static event Action FinishedGift;
    public static event Action<int> VipGiftObtain;
    public static event Action<int> DailyTaskAdvance;
    public static event Action<IList<int>> GachaPrize;
    public static event Action GachaFreeCommonChanged;
    public static event Action GachaFreeSuperChanged;
    public static event Action GachTopDailyChanged;
    public static event Action<HongbaoData> RedPacket;
    public static event Action<int> RedPacketRet;

    public static int exchangeTickets = 0;
    public static int luckyTickets = 0;

    /// <summary>
    /// Owned gift ids. GiftSync replaces the whole list and sorts it, and GetPreferedNotOwnedGift
    /// relies on ascending order.
    /// </summary>
    public static List<int> mygifts = new List<int>();
    public static bool HasLegendGift { get; private set; }

    public static int cashpool = 0;

    public static readonly List<LotteryHistoryInfo> historys = new List<LotteryHistoryInfo>();
    public static readonly List<LotteryInfo> mylotterys = new List<LotteryInfo>();
    public static LotteryHistoryInfo gemlottery = null;

    public static int myliveness = 0;
    public static int mylivelevel = 0;
    
    public static int vipCardDestTime = 0;
    public static int weekCardADestTime = 0;
    public static int weekCardBDestTime = 0;

    public static bool Rolling {get;set;}
    public static bool AdvanceRolling { get; set; }
    /// <summary>
    /// Gifts placed on the golden plate, and the plate positions already drawn from it; both are
    /// filled by the golden-lottery responses.
    /// </summary>
    public static readonly List<int> advancedGifts = new List<int>();
    public static readonly List<int> finishedGifts = new List<int>();
    public static readonly List<int> vipGifts = new List<int>();
    /// <summary>
    /// Daily task id mapped to its progress; a value of -1 marks a task whose reward has been
    /// taken.
    /// </summary>
    public static readonly Dictionary<int, int> dailyTasks = new Dictionary<int,int>();

    public static GachaType GachaTypeing = GachaType.Low;

    public static readonly Dictionary<int, HongbaoData> HongBaos = new Dictionary<int, HongbaoData>();
    
    /// <summary>
    /// Position of the most recent golden-lottery draw; finishedGifts must hold at least one entry
    /// or the indexer throws.
    /// </summary>
    public static int GiftPos
    {
        get
        {
            return finishedGifts[finishedGifts.Count - 1];
        }
    }

    /// <summary>
    /// True once as many positions have been drawn as the plate holds, which is what lets
    /// RefreshPlate reset the plate without force.
    /// </summary>
    public static bool GiftEmpty
    {
        get { return finishedGifts.Count >= advancedGifts.Count; }
    }

    public static bool ContainsGift
    {
        get { return finishedGifts.Count > 0; }
    }

    public static bool HasVipGift(VIPGift gift)
    {
        return vipGifts.IndexOf(gift.id) != -1;
    }

    public static bool CanBuyVipGift(VIPGift gift)
    {
        if (HasVipGift(gift)) return false;
        if (RechargeData.vipLevelCurrent < gift.vipLevel) return false;
        return true;
    }

    public static int GetDailyTaskProgress(int taskid)
    {
        int value = 0;
        return dailyTasks.TryGetValue(taskid, out value) ? value : 0;
    }

    /// <summary>
    /// A task counts as claimable when its progress has reached the configured times. Claimed tasks
    /// hold -1, which is below any non-negative requirement. GetDailyTask must return a task for
    /// every stored id.
    /// </summary>
    public static bool IsDailyTaskAvail
    {
        get
        {
            foreach (KeyValuePair<int, int> item in dailyTasks)
            {
                DailyTask task = GameData.instance.GetDailyTask(item.Key);
                if (task.times <= item.Value) return true;
            }
            return false;
        }
    }

    public static bool GachaRequesting { get; private set; }
    public static bool GachaAgaining { get; private set; }

    /// <summary>
    /// Reward fields are absolute deadlines on Time.realtimeSinceStartup, set by FreeHonor and
    /// FreeGem. The Remain properties subtract the current realtime, so a result below 1 means the
    /// free draw is ready.
    /// </summary>
    public static int GachaCommonReward { get; private set; }
    public static int GachaCommonFrees { get; private set; }
    public static int GachaCommonTotal { get; private set; }
    public static int GachaCommonRemain { get { return GachaCommonReward - (int)Time.realtimeSinceStartup; } }

    public static int GachaSuperReward { get; private set; }
    public static int GachaSuperRemain { get { return GachaSuperReward - (int)Time.realtimeSinceStartup; } }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this is true when a common free draw is left and its
    /// timer has run out, or when the user has VIP status and the super timer has run out.
    /// </summary>
    public static bool HasFreeGacha
    {
        get 
        {
            bool vip = UserManager.VipStatus > 0;

            return GachaCommonFrees > 0 && GachaCommonRemain < 1 ||
                vip && GachaSuperRemain < 1 ;
        }
    }

    /// <summary>
    /// The month card goes straight to a cash request with its id negated and skips the gem checks.
    /// The other cards are refused only when the gems are below both the price and the renew price.
    /// Week card A cannot be bought while B is active. Buying B while A is active first asks for
    /// confirmation, and the request is then sent by WeekBConfirm.
    /// </summary>
    public static void GoBuyCard(Card card)
    {
        if (card.id == MonthCard)
        {
            GsServer.Instance.Send(new CsAddCashReq(-card.id));
            return;
        }
        
        int gem = UserManager.GetGem();
        if (gem < card.priceGem && gem < card.renewGem) 
        {
            // 钻石不足
            Callboard.Show(30);
            return;
        }
        if (leftWeekCardBTime() > 0 && card.id == WeekCardA)
        {
            // 已有7日金卡
            Callboard.Show(392);
            return;
        }
        int weekSurplus = leftWeekCardATime();
        if (weekSurplus > 0 && card.id == WeekCardB) 
        {
            // 直接升级7日金卡啦
            var service = (ConfirmBox)ModalMgr.Load("ConfirmBox", false);
            service.Show(TextPool.Get(393), TextPool.GetConcept(35), ConfirmBox.Type.YesNo);
            service.Done = WeekBConfirm;
            return;
        }
        GsServer.Instance.Send(new CsBuyCard(card.id));
    }

    /// <summary>
    /// Refuses a gift already in mygifts. Otherwise it sends the request only if UserManager.CanBuy
    /// approves.
    /// </summary>
    public static void GoBuyGift(int giftid, Gift gift)
    {
        if (mygifts.Contains(giftid))
        {
            // 	已有豪礼商品
            Callboard.Show(348);
            return;
        }
        if (UserManager.CanBuy(gift))
        {
            GsServer.Instance.Send(new CsBuyGift(giftid));
        }
    }

    /// <summary>
    /// Only the multiple is sent; type does not affect the request.
    /// </summary>
    public static void GoGemLottery(int multiple, int type = 1)
    {
        GsServer.Instance.Send(new CsGemLottery(multiple));
    }

    /// <summary>
    /// Maps the plate to the request code: Normal 0, Silver 1, Golden and Advanced 2. Any other
    /// plate type sends nothing.
    /// </summary>
    public static void GoGemLotteryInfo(RoulettePlate.Type type)
    {
        switch (type)
        {
            case RoulettePlate.Type.Normal:
                GsServer.Instance.Send(new CsGemLotteryInfo(0));
                break;
            case RoulettePlate.Type.Golden:
            case RoulettePlate.Type.Advanced:
                GsServer.Instance.Send(new CsGemLotteryInfo(2));
                break;
            case RoulettePlate.Type.Silver:
                GsServer.Instance.Send(new CsGemLotteryInfo(1));
                break;
        }
    }

    /// <summary>
    /// Asks for the reward of level mylivelevel + 1, but only below MaxLiveLevel and once
    /// myliveness meets that level's liveDemand. A missing config entry is treated as not yet
    /// reachable.
    /// </summary>
    public static void GoGetLivenessReward()
    {
        if (mylivelevel >= MaxLiveLevel)
        {
            // 	已达到最高等级
            Callboard.Show(351);
            return;
        }
        LiveReward live = GameData.instance.GetLiveReward(mylivelevel + 1);

        if (live == null || live.liveDemand > myliveness) 
        {
            // 还不能领取此等级奖励
            Callboard.Show(352);
            return;
        }
        GsServer.Instance.Send(new CsGetLivenessReward());
    }

    public static void GoExchange(LotteryExchange exchange)
    {
        if (exchange != null)
        {
            if (exchangeTickets < exchange.coupon)
            {
                Callboard.Show(411);
                return;
            }
            GsServer.Instance.Send(new CsExchange(exchange.id));
        }
    }

    /// <summary>
    /// Resets the golden plate when forced, or when GiftEmpty says every position has been drawn.
    /// </summary>
    public static void RefreshPlate(bool force = false)
    {
        if (force || GiftEmpty)
        {
            GsServer.Instance.Send(new CsGoldenLotteryReset());
        }
    }

    public static void NextAdvance()
    {
        GsServer.Instance.Send(new CsGoldenLottery() );
    }

    public static void BuyCard(int cardid)
    {
        //恭喜您！成功购买#1！
        Callboard.Show(170, TextPool.GetConcept(10 + cardid));
        TalkingDataGA.OnEvent("BuyCard", new Dictionary<string, object>() { { "id", cardid.ToString() } });
    }

    public static void WeekCardReturn(int remaintime, int gem)
    {
        Callboard.Show(410, gem);
    }

    /// <summary>
    /// Server confirmation of a gift purchase. It records the gift once, refreshes GiftBuff, queues
    /// the chip dialog, then announces each role the gift grants and adds it as an actor. GetGift
    /// and GetRoleById must return entries here, since their fields are read without a null check.
    /// HasLegendGift only ever turns true here.
    /// </summary>
    public static void BuyGift(int giftid)
    {
        if (mygifts.IndexOf(giftid) == -1) mygifts.Add(giftid);
        GiftBuff.Sync(mygifts);
        DialogMgr.queueDialog("GetChip");
        Gift gift = GameData.instance.GetGift(giftid);
        if (gift.role.Count > 0)
        {
            //获得副将数量大于0
            foreach (int tmp in gift.role)
            {
                //通过ID获得副将数据
                Role role = CsRoleMgr.instance.GetRoleById(tmp);
                //恭喜您获得【#1】！
                Callboard.Show(207, role.name);
                EquipManager.AddActor(role);
            }
        }
        if (!HasLegendGift && gift.isLegend > 0) HasLegendGift = true;
        if (GiftObtain != null) GiftObtain(giftid);
        TalkingDataGA.OnEvent("BuyGift", new Dictionary<string, object>() { { "id", giftid.ToString() } });
    }

    public static void ExchangeTicketSync(int ticketnum)
    {
        exchangeTickets = ticketnum;
        // The analytics event is sent only when a listener is attached to ExchangeTicket.
        if (ExchangeTicket != null)
        {
            ExchangeTicket(ticketnum);
            TalkingDataGA.OnEvent("ExchangeTicket", new Dictionary<string, object>() { { "tickets", ticketnum.ToString() } });
        }
    }

    /// <summary>
    /// A single lottery result replaces the whole result list, so listeners of LotteryDone always
    /// see only the latest draw.
    /// </summary>
    public static void GemLottery(LotteryInfo lottery)
    {
        mylotterys.Clear();
        mylotterys.Add(lottery);
        if (LotteryDone != null) LotteryDone();
        TalkingDataGA.OnEvent("LotteryGain", new Dictionary<string, object>() { { "id", lottery.id.ToString() }, { "value", lottery.value.ToString() } });
    }

    public static void GemLotteryInfo(int cash, List<LotteryHistoryInfo> lotterys, LotteryHistoryInfo big)
    {
        cashpool = cash;
        gemlottery = big;
        historys.Clear();
        historys.AddRange(lotterys);
        if (LotteryInfo != null) LotteryInfo();
    }

    public static void GemLotteryList(List<LotteryInfo> lotterys)
    {
        mylotterys.Clear();
        mylotterys.AddRange(lotterys);
        if (LotteryDone != null) LotteryDone();
        for (int i=0; i<lotterys.Count; ++i )
        {
            TalkingDataGA.OnEvent("LotteryGain", new Dictionary<string, object>() { { "id", lotterys[i].id.ToString() }, { "value", lotterys[i].value.ToString() } });
        }
    }

    /// <summary>
    /// Broadcast of another player's win. Prizes that take a share of the pool announce the value;
    /// prizes that give items announce the item name. Unknown ids, or prizes that are neither,
    /// produce no message.
    /// </summary>
    public static void GemLotteryBrd( LotteryHistoryInfo info )
    {
        if (LotteryMsg != null)
        {
            GemLottery lottery = GameData.instance.GetGemLottery(info.id);
            if (lottery != null)
            {
                if (lottery.poolRatio > 0)
                {
                    LotteryMsg(TextPool.Get(10001, info.rolename, info.value));
                }
                else
                {
                    if (lottery.itemNum > 0)
                    {
                        Item item = GameData.instance.getItem(lottery.item);
                        if (item != null)
                        {
                            LotteryMsg(TextPool.Get(10002, info.rolename, item.name));
                        }
                    }
                }
            }
        }
    }

    public static void DoExchange(int exchangeid)
    {
        if (ExchangeRes != null) ExchangeRes(exchangeid);
        var pro = GameData.instance.GetlotteryExchange(exchangeid);
        if (pro != null)
        {
            //成功领取#1！
            Callboard.Show(412, ExchangePrizeItem.Format(pro));
        }
    }

    public static void ExchangeBrd(string name, int exchangeid)
    {
        if (LotteryMsg != null)
        {
            // 恭喜#1使用#2张奖券兑换到#3！
            var exchange = GameData.instance.GetlotteryExchange(exchangeid);
            if (exchange != null)
            {
                LotteryMsg(TextPool.Get(10003, name, exchange.coupon, ExchangePrizeItem.Format(exchange)));
            }
        }
    }

    public static void LivenessSync(int liveness, int reward)
    {
        myliveness = liveness;
        mylivelevel = reward;
        if (LiveChanged != null) LiveChanged(false);
    }

    /// <summary>
    /// Ignores replies for a level at or below the current one. The reward text uses the first
    /// non-zero field in the order experience, gems, gold, and falls back to honor.
    /// LiveChanged(true) separates a claimed reward from a plain sync, which passes false.
    /// </summary>
    public static void LivenessReward(int livelevel)
    {
        if (mylivelevel < livelevel)
        {
            mylivelevel = livelevel;
            LiveReward live = GameData.instance.GetLiveReward(mylivelevel);
            string text;
            if( live.rewardExp > 0 )
            {
                //获得 #1 经验
                text = TextPool.Get(200, live.rewardExp);
            }
            else if( live.rewardGem > 0 )
            {
                //获得 #1 钻石
                text = TextPool.Get(203,live.rewardGem);
            }
            else if( live.rewardGold > 0)
            {
                //获得 #1 金币
                text = TextPool.Get(201, live.rewardGold);
            }
            else
            {
                //获得 #1 荣誉
                text = TextPool.Get(202, live.rewardHonor);
            }

            //恭喜您成功领取活跃度奖励#1！
            Callboard.Show(199, text);
            if (LiveChanged != null) LiveChanged(true);
        }
    }

    /// <summary>
    /// Keeps a reference to the caller's list and sorts it in place, so the caller's list ends up
    /// sorted too. The legend scan runs only while HasLegendGift is still false, and stops at the
    /// first legend gift.
    /// </summary>
    public static void GiftSync(List<int> gifts)
    {
        mygifts = gifts;
        mygifts.Sort();
        if (!HasLegendGift) 
        {
            for (int i = 0; i < gifts.Count; ++i) 
            {
                Gift gift = GameData.instance.GetGift(gifts[i]);
                if (gift != null && gift.isLegend > 0) {
                    HasLegendGift = true;
                    break;
                }
            }
        }
        GiftBuff.Sync(mygifts);
    }

    /// <summary>
    /// Picks a gift to suggest from the sorted owned ids. With none owned or all MaxGiftID owned it
    /// returns 1. If the highest owned id is below the maximum, it returns the next id, e.g.
    /// [1,2,3] gives 4. Otherwise it walks down from the maximum to the first gap: [1,2,7,8] checks
    /// 7 (owned), then 6 against 2 and returns 6. A run reaching the first entry, like [6,7,8],
    /// returns 1.
    /// </summary>
    public static int GetPreferedNotOwnedGift()
    {
        if (mygifts.Count == 0 || mygifts.Count == MaxGiftID) return 1;
        if (mygifts[mygifts.Count - 1] == MaxGiftID)
        {
            int gift = MaxGiftID - 1;
            for(int i=mygifts.Count-2; i>=0; --i)
            {
                if (gift == mygifts[i])
                {
                    --gift;
                }
                else
                {
                    return gift;
                }
            }
            return 1;
        }
        else return mygifts[mygifts.Count - 1] + 1;
    }

    public static bool HasGift(int giftid)
    {
        return mygifts.IndexOf(giftid) != -1;
    }

    public static bool HasGiftConfig(int vip)
    {
        for (int i = 0; i < mygifts.Count; ++i)
        {
            Gift tmp = GameData.instance.GetGift(mygifts[i]);
            if (tmp != null && tmp.vip == vip) return true;
        }
        return false;
    }

    public static void LuckyTicketSync(int tickets)
    {
        luckyTickets = tickets;
        if (LuckTicket!=null) LuckTicket(tickets);
    }
	
    public static void VipCardSync(int desttime)
    {
        vipCardDestTime = desttime;
        UserManager.userInfo.pro.monthcard = vipCardDestTime > 0 ? 1 : 0;
        if (CardObtain != null) CardObtain(MonthCard);
    }

    /// <summary>
    /// The two week cards exclude each other: syncing one clears the other's end time. Any other
    /// card id only raises CardObtain.
    /// </summary>
    public static void WeekCardSync(int cardid, int desttime)
    {
        if (cardid == WeekCardA)
        {
            weekCardADestTime = desttime;
            weekCardBDestTime = 0;
        }
        else if (cardid == WeekCardB)
        {
            weekCardBDestTime = desttime;
            weekCardADestTime = 0;
        }
        if (CardObtain != null) CardObtain(cardid);
    }

    /// <summary>
    /// Full plate state from the server, replacing both the plate contents and the drawn positions.
    /// </summary>
    public static void Response(ScGoldenLotteryInfo lottery)
    {
        advancedGifts.Clear();
        advancedGifts.AddRange(lottery.lotterys);
        finishedGifts.Clear();
        finishedGifts.AddRange(lottery.finishids);
        if (AdvancedGifts != null) AdvancedGifts();
    }

    /// <summary>
    /// A position already drawn is ignored, so a repeated reply neither adds a duplicate nor raises
    /// FinishedGift twice.
    /// </summary>
    public static void Response(ScGoldenLottery lottery)
    {
        if (finishedGifts.IndexOf(lottery.pos) == -1)
        {
            finishedGifts.Add(lottery.pos);
            mylotterys.Clear();
            mylotterys.Add(lottery.lottery);
            if (FinishedGift != null) FinishedGift();
        }
    }

    public static void Initialize()
    {
        exchangeTickets = 0;
        luckyTickets = 0;
        mygifts.Clear();
        HasLegendGift = false; 
        historys.Clear();
        mylotterys.Clear();
        gemlottery = null;
        Rolling = false;

        myliveness = 0;
        mylivelevel = 0;

        vipCardDestTime = 0;
        weekCardADestTime = 0;
        weekCardBDestTime = 0;

        advancedGifts.Clear();
        finishedGifts.Clear();
        RoulettePanel.PlateType = RoulettePlate.Type.Normal;
        vipGifts.Clear();
        dailyTasks.Clear();

        GachaRequesting = false;
        GachaAgaining = false;
        GachaTypeing = GachaType.Low;

        AdvanceRolling = false;
        Rolling = false;

        HongBaos.Clear();

    }

    public static void BuyVipGift(int giftid)
    {
        GsServer.Instance.Send(new CsBuyVIPGift(giftid));
    }

    public static void Response(ScVIPGiftSync sync)
    {
        vipGifts.Clear();
        vipGifts.AddRange(sync.gifts);
    }

    /// <summary>
    /// Ignores ids already owned. The purchase message is shown only when the gift config exists,
    /// but the id is recorded and announced either way.
    /// </summary>
    public static void Response(ScBuyVIPGift gift)
    {
        if (vipGifts.IndexOf(gift.giftid) == -1)
        {
            VIPGift shop = GameData.instance.GetVipGift(gift.giftid);
            if (shop != null)
            {
                // 成功购买 #1
                Callboard.Show(600, shop.name);
            }
            vipGifts.Add(gift.giftid);
            if (VipGiftObtain != null) VipGiftObtain(gift.giftid);
        }
    }

    public static void Response(ScDailyTaskSync sync)
    {
        dailyTasks.Clear();

        foreach (KeyValuePair<int, int> item in sync.tasks)
        {
            dailyTasks[item.Key] = item.Value;
        }
    }

    public static void Response(ScDailyTaskChange change)
    {
        dailyTasks[change.taskid] = change.taskvalue;
        if (DailyTaskAdvance != null) DailyTaskAdvance(change.taskid);
    }

    /// <summary>
    /// Stores -1 so that IsDailyTaskAvail no longer counts the claimed task.
    /// </summary>
    public static void Response(ScGetDailyTaskReward reward)
    {
        dailyTasks[reward.taskid] = -1;
        if (DailyTaskAdvance != null) DailyTaskAdvance(reward.taskid);
    }

    public static void RequestDailyTaskReward(int taskid)
    {
        GsServer.Instance.Send(new CsGetDailyTaskReward(taskid));
    }

    /// <summary>
    /// The three gacha requests share one flow: a second request is dropped while one is pending,
    /// unless it is a repeat draw (againing). They record the tier and turn off automatic dialog
    /// popping until CompleteGacha or a failure response restores it.
    /// </summary>
    public static void HonorGacha(int times, bool againing = false)
    {
        if (GachaRequesting && !againing) return;
        GachaRequesting = true;
        GachaAgaining = againing;
        GachaTypeing = GachaType.Low;
        DialogMgr.AutoQueuePop = false;
        GsServer.Instance.Send(new CsHonorGacha(times));
    }

    public static void GemGacha(int times, bool againing = false)
    {
        if (GachaRequesting && !againing) return;
        GachaRequesting = true;
        GachaAgaining = againing;
        GachaTypeing = GachaType.Mid;
        DialogMgr.AutoQueuePop = false;
        GsServer.Instance.Send(new CsGemGacha(times));
    }

    public static void BigGacha(int times, bool againing = false)
    {
        if (GachaRequesting && !againing) return;
        GachaRequesting = true;
        GachaAgaining = againing;
        GachaTypeing = GachaType.High;
        DialogMgr.AutoQueuePop = false;
        GsServer.Instance.Send(new CsBigGemGacha(times));
    }

    public static void RequestBigGach()
    {
        GsServer.Instance.Send(new CsGetBigGemGachaInfo());
    }

    public static void Response(ScGetBigGemGachaInfo info)
    {
        if (GameData.TopDailyGachaId != info.gachaid)
        {
            GameData.TopDailyGachaId = info.gachaid;
            if (GachTopDailyChanged != null) GachTopDailyChanged();
        }
    }

    /// <summary>
    /// Keeps the request flagged as busy while the prize is shown. With no GachaPrize listener the
    /// draw is finished at once; otherwise the flags stay set until CompleteGacha runs.
    /// </summary>
    public static void Response(ScGachaResult result)
    {
        GachaRequesting = true;

        GachaPrizeDialog.itemids = result.gachas;
        GachaPrizeDialog.itemstates = result.status;

        if (GachaPrize != null)
        {
            GachaPrize(result.gachas);
        }
        else
        {
            CompleteGacha();
        }
    }

    /// <summary>
    /// A null prize list tells the listeners the draw failed. Reason codes 1, 2 and 3 show the
    /// matching message; other codes show none.
    /// </summary>
    public static void Response(ScGachaFailRes res)
    {
        GachaRequesting = false;
        DialogMgr.AutoQueuePop = true;

        if (GachaPrize != null) GachaPrize(null);
        switch (res.reason)
        {
            case 1:
                // 背包已满
                Callboard.Show(601);
                break;
            case 3:
                // 钻石不足
                Callboard.Show(30);
                break;
            case 2:
                // 金币不足
                Callboard.Show(29);
                break;
        }
    }

    public static void CompleteGacha()
    {
        GachaRequesting = false;
        GachaAgaining = false;
        GachaTypeing = GachaType.Low;
        DialogMgr.AutoQueuePop = true;
        UserManager.CheckLevelUp();
    }

    /// <summary>
    /// Turns the server's relative remaining time into a realtime deadline. For example, remaintime
    /// 300 at realtime 1000 stores 1300, and GachaCommonRemain reads 200 at realtime 1100. The free
    /// count left is total minus times used.
    /// </summary>
    public static void FreeHonor(int times, int total, int remaintime)
    {
        GachaCommonReward = remaintime + (int)Time.realtimeSinceStartup;
        GachaCommonFrees = total - times;
        GachaCommonTotal = total;
        if (GachaFreeCommonChanged != null) GachaFreeCommonChanged();
    }

    public static void FreeGem(int remaintime)
    {
        GachaSuperReward = remaintime + (int)Time.realtimeSinceStartup;
        if (GachaFreeSuperChanged != null) GachaFreeSuperChanged();
    }

    /// <summary>
    /// Red packets are kept and announced only after the green equipment step is cleared and while
    /// the beginner wizard is not showing; otherwise the broadcast is dropped.
    /// </summary>
    public static void Response(ScHongbaoBrd brd)
    {
        if (UserManager.isGreenEquipCleared &&
            !GreenHandWizzard.IsShow)
        {
            HongbaoData data = new HongbaoData(brd);
            HongBaos[brd.hongbaoid] = data;

            if (RedPacket != null) RedPacket(data);
        }
    }

    /// <summary>
    /// Removes the packet and reports the ticket amount; 0 is used for a packet that is unknown or
    /// already expired.
    /// </summary>
    public static void Response(int hongbaoid, int ticket)
    {
        HongBaos.Remove(hongbaoid);
        if (RedPacketRet != null) RedPacketRet(ticket);
    }

    /// <summary>
    /// Asks the server only for a known packet with time left; anything else is settled locally
    /// through the result handler with 0 tickets.
    /// </summary>
    public static void GrabHongBao(int id)
    {
        HongbaoData data;
        if (HongBaos.TryGetValue(id, out data) &&
            data.Remain > 0f)
        {
            GsServer.Instance.Send(new CsGetHongbao(id));
        }
        else
        {
            Response(id, 0);
        }
    }

    /// <summary>
    /// Walks the packets in dictionary order, collecting expired ones until it meets the first that
    /// has not expired, and announces that one again. Removal waits until after the loop because
    /// the dictionary cannot be changed while it is enumerated. A packet whose Remain is exactly 0
    /// is neither removed nor skipped.
    /// </summary>
    public static bool GrabUndealHongBao()
    {
        if (HongBaos.Count < 1) return false;

        HongbaoData data = null;
        List<int> rm = new List<int>();
        foreach (KeyValuePair<int, HongbaoData> item in HongBaos)
        {
            if (item.Value.Remain < 0f) rm.Add(item.Key);
            else {
                data = item.Value;
                break;
            }
        }

        for (int i = 0; i < rm.Count; i++)
        {
            HongBaos.Remove(rm[i]);
        }

        if (data != null && RedPacket != null)
        {
            RedPacket(data);
            return true;
        }

        return false;
    }

    public static int GetCardLeftTime(int cardid)
    {
        switch (cardid)
        {
            case MonthCard:
                return leftMonthCardTime();
            case WeekCardA:
                return leftWeekCardATime();
            case WeekCardB:
                return leftWeekCardBTime();
        }
        // Unknown card ids give -1.
        return -1;
    }

    public static int leftWeekCardATime()
    {
        return GetLeftTime(weekCardADestTime);
    }

    public static int leftWeekCardBTime()
    {
        return GetLeftTime(weekCardBDestTime);
    }

    public static int leftMonthCardTime()
    {
        return GetLeftTime(vipCardDestTime);
    }

    /// <summary>
    /// Checks only the month card's end time.
    /// </summary>
    public static bool HasMonthWeek
    {
        get { return GetLeftTime(vipCardDestTime) > 0; }
    }

    public static string VIPIcon(int vipid)
    {
        return string.Format("Icon_vip{0}", vipid);
    }

    public static int GetCardDays(int cardid)
    {
        // Any id other than the month card is given 7 days.
        return cardid == MonthCard ? 30 : 7;
    }

    public static string GetCardIcon(int cardid)
    {
        switch(cardid)
        {
            case MonthCard:
                return "Icon_Monthcard";
            case WeekCardA:
                return "Icon_Card_2";
            case WeekCardB:
                return "Icon_Card_4";
        }
        return "Icon_Card_2";
    }

    /// <summary>
    /// False while the daily task feature is locked; otherwise the same level and liveness test as
    /// GoGetLivenessReward. Here GetLiveReward must return a reward for the next level.
    /// </summary>
    public static bool LiveRewardAvailable
    {
        get
        {
            if (!Deblocker.CheckOpen("DailyTask")) return false;
            if (mylivelevel < MaxLiveLevel)
            {
                LiveReward reward = GameData.instance.GetLiveReward(mylivelevel + 1);
                return reward.liveDemand <= myliveness;
            }
            return false;
        }
    }

    // 升级周金卡通知
    private static void WeekAConfirm(ConfirmBox.Style style)
    {
        if (style == ConfirmBox.Style.Yes)
        {
            GsServer.Instance.Send(new CsBuyCard(WeekCardA));
        }
    }
    private static void WeekBConfirm(ConfirmBox.Style style)
    {
        if (style == ConfirmBox.Style.Yes)
        {
            GsServer.Instance.Send(new CsBuyCard(WeekCardB));
        }
    }

    /// <summary>
    /// Shows whole days once at least one day is left, rounding up: 90000 s is 1.04 days, shown as
    /// 2. Below a day it shows whole hours (7200 s gives 2), and below an hour whole minutes, so 59
    /// s shows 0. Negative input is treated as 0. Each number is followed by a unit text from
    /// TextPool.
    /// </summary>
    public static string FormatRemaineTime(int secs)
    {
        if (secs < 0) secs = 0;            
        float days = secs / (float)SecondPerDay;
        if ((int)days > 0)
        {
            return string.Format("{0}{1}", Mathf.CeilToInt(days), TextPool.GetConcept(10003));
        }
        int hours = secs / ActivityManager.SecondPerHour;
        if (hours > 0)
        {
            return string.Format("{0}{1}", hours, TextPool.GetConcept(10004));
        }
        return string.Format("{0}{1}", secs / SecondPerMinute, TextPool.GetConcept(10005));
    }

    /// <summary>
    /// Converts the server timestamp with CalendarUtil.timeToServer and subtracts the local
    /// DateTime.Now; the result is negative once the time has passed.
    /// </summary>
    public static int GetLeftTime(int desttime)
    {
        DateTime dest = CalendarUtil.timeToServer(desttime);
        DateTime cur = DateTime.Now;
        return (int)(dest - cur).TotalSeconds;
    }

    public static string FormatLeftTime(int desttime)
    {
        return FormatRemaineTime(GetLeftTime(desttime));
    }

    /// <summary>
    /// Rounds up, so 86401 s counts as 2 days; 0 or negative gives 0.
    /// </summary>
    public static int GetDays(int secs)
    {
        if (secs < 0) secs = 0;
        return Mathf.CeilToInt(secs / (float)(SecondPerDay));
    }

    /// <summary>
    /// Formats as HH:MM:SS with zero padding, e.g. 3725 s becomes 01:02:05. Hours are not capped,
    /// so 100 hours or more print three digits.
    /// </summary>
    public static string FormatShortTime(int secs)
    {
        StringBuilder rtn = new StringBuilder();
        int hours = secs / SecondPerHour;
        int left = secs % SecondPerHour;
        int mins = left / SecondPerMinute;
        int sec = left % SecondPerMinute;

        if (hours < 10) rtn.Append("0");
        rtn.Append(hours).Append(":");

        if (mins < 10) rtn.Append("0");
        rtn.Append(mins).Append(":");

        if (sec < 10) rtn.Append("0");
        rtn.Append(sec);

        return rtn.ToString();
    }
}

public class VipAddition {
    public int vips;
    public int golds;
    public int exps;

    public VipAddition() { }

    /// <summary>
    /// Looks only at the first size entries of gifts. Each gift with a VIP config adds 1 to vips
    /// and adds that config's gold and exp; gifts or VIP levels with no config are skipped.
    /// </summary>
    public static VipAddition From(List<int> gifts, int size)
    {
        VipAddition addition = new VipAddition();        
        for (int i = 0; i < gifts.Count && i < size; ++i)
        {
            Gift gift = GameData.instance.GetGift(gifts[i]);
            if (gift == null) continue;

            VIP tmp = GameData.instance.GetVip(gift.vip);
            if (tmp != null)
            {
                addition.vips += 1;
                addition.golds += tmp.gold;
                addition.exps  += tmp.exp;
            }
        }
        return addition;
    }
}
