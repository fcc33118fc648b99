/*
 * Keeps client-side state for a lever-pulling reel game that earns study points, and also handles
 * gun research, version promotion, piece fusion and piece selling. The Go methods check local
 * state and then send a request through GsServer. Results come back through public methods such as
 * Start, Extra, End, SynPoint, SalePoint and the Response overloads; these update the shared
 * static fields and raise the static events. DoStake must run before GoStart so that moneytype,
 * amount and multiple match the bet. Start fills the first three reels and Extra fills the fourth,
 * and the odds helpers read those reels.
 */
using com.syvanex.data;
using com.syvanex.equip;
using com.syvanex.item;
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Strengthener
{
    // 最小提升STUDY POINT的数量
    public const int MinGainPoint = 200;
    // 最大数量
    public const int MaxGainPoint = 100000;
    // 接小费 id
    public const int Price_Bet = 8;
    // 可拉动拉杆次数
    public const int AppTimes = 3;
    // 研究数据
    static int promoteType = 0;
    static int versionType = 0;
    public static int currentPage = 0;
    // 改造点数
    public static int studyPoint = -1;
    static int moneytype = 1;
    static int amount = 100;
    // 倍率
    public static int multiple { get; private set; }
    // 计算拉杆倍率
    static int CalcMultiple()
    {
        // Integer division of the stake by the unit price of the chosen currency. With honor
        // (moneytype 1) at a price of 100, a stake of 350 gives 3. With gems the price is 1, so
        // the multiple equals the stake. A price larger than the stake gives 0.
        return (int)(amount / (moneytype == 1 ? Strengthener.PriceHonor : Strengthener.PriceGem));
    }
    public static int PriceHonor
    {
        get
        {
            com.syvanex.data.Price price = GameData.instance.getPrice(Price_Bet);
            // The honor price comes from the bloodGem field of the price entry with id Price_Bet,
            // and falls back to 100 when GameData has no such entry.
            return (price != null) ? price.bloodGem : 100;
        }
    }
    public static int PriceGem 
    { 
        get { return 1; } 
    }
    // 拉杆轮轴
    static readonly int[] slots = new int[4];
    // 有效轮轴数
    public static int slotValids { get; private set;}
    // 第四位
    public static int slot4 
    {
        // The slots array holds four reel ids. Start sets indexes 0 to 2 and resets index 3 to 0,
        // and Extra sets index 3.
        get { return slots[3]; }
    }
    public static bool AdvanceRolling
    {
        get;
        set;
    }

    public static void Initialize()
    {
        // Only resets the page and AdvanceRolling; bet and reel state are reset separately by
        // ResetBet.
        currentPage = 0;
        AdvanceRolling = false;
    }
    // 研究
    public static event Action<int> StudyPoint;
    /// <summary>
    /// Where a handler below updates static state (slots, studyPoint, gunProgress, versionType), it
    /// does so before raising its event, so listeners read current values; events without
    /// subscribers are skipped by the null checks.
    /// </summary>
    public static event Action<int, int, int> ThriceSlot;
    public static event Action<int> ExtraSlot;
    public static event Action<int> SlotEnd;
    public static event Action<int, int> GainHonor;
    public static event Action<int, int> ProgressGun;
    public static event Action<int> PromoteGun;
    public static event Action<int> BrowseGun;
    public static event Action<int> GunFusion;
    public static event Action<int, int> PieceSell;
    
    
    public static int PromoteType
    {
        get {
            return promoteType;
        }
        set {
            // Setting the promote type also resyncs versionType from the depot, using 0 when no
            // version exists; the field is written directly, so BrowseGun is not raised.
            promoteType = value;
            ItemIdVersion version = DepotManager.GetVersion(promoteType);
            versionType = (version != null) ? version.version : 0;
        }
    }
    public static int VersionType
    {
        get
        {
            return versionType;
        }
        set
        {
            // BrowseGun fires only on a real change, so setting the same version twice notifies
            // once.
            if (versionType != value)
            {
                versionType = value;
                if (BrowseGun != null)
                    BrowseGun(value);
            }
        }
    }
    public static int CurrentVersion
    {
        get {
            // Asks the depot each time instead of reading versionType, so it can differ from the
            // version being browsed.
            return DepotManager.GetCurrentVersion(promoteType);
        }
    }
    public static bool IsMaxVersion(int version)
    {
        return ResearchData.GetMaxVersion(promoteType) <= version;
    }

    // gun research progress
    static readonly Dictionary<int, int> gunProgress = new Dictionary<int, int>();
    public static int GetGunProgress(int gunid)
    {
        int progress;
        // A gun with no recorded entry reports progress 0.
        return gunProgress.TryGetValue(gunid, out progress) ? progress : 0;
    }
    public static int GetGunMaxProgress(int gunid)
    {
        Part part = ResearchData.GetPart(gunid);
        // Falls back to 8 when research data has no part for the gun id.
        return part != null ? part.maxHolding : 8;
    }
    public static Part CurrentPart
    {
        get
        {
            // CurrentPart, NextPart and PrevPart look up versionType, versionType + 1 and
            // versionType - 1 for the current promote type; at version 2 they map versions 2, 3
            // and 1.
            int id = ResearchData.GetPIDByVersion(promoteType, versionType);
            return ResearchData.GetPart(id);
        }
    }
    public static Part NextPart
    {
        get
        {
            int id = ResearchData.GetPIDByVersion(promoteType, versionType + 1);
            return ResearchData.GetPart(id);
        }
    }
    public static Part PrevPart
    {
        get
        {
            int id = ResearchData.GetPIDByVersion(promoteType, versionType - 1);
            return ResearchData.GetPart(id);
        }
    }
    // func
    public static bool GoStart(int times, bool info = true)
    {
        // check honor 
        if (CheckAccount(info))
        {
            // Sends the currency type and multiple stored by the last DoStake; true only means the
            // request was sent.
            GsServer.Instance.Send(new CsSlotMachineStart(moneytype, multiple));
            return true;
        }
        return false;
    }
    // 追加
    public static void GoExtra()
    {
        GsServer.Instance.Send(new CsSlotMachineAdd());
    }
    // 领取
    public static void GoEnd()
    {
        GsServer.Instance.Send(new CsSlotMachineEnd());
    }
    // 卖points
    public static void GoSalePoint(int type)
    {
        GsServer.Instance.Send(new CsSaleStudyPoint(type));
    }
    
    public static int GetPieces(com.syvanex.data.Part part)
    {
        // The count held in the depot of this part's piece item, or 0 when the depot has none.
        com.syvanex.item.Item item = DepotManager.GetDynamic(part.pieceId);
        return (item != null) ? item.subcount : 0;
    }
    public static string GetPieceName(com.syvanex.data.Part part)
    {
        com.syvanex.data.Item item = GameData.instance.getItem(part.pieceId);
        return (item != null) ? item.name : String.Empty;
    }
    #region // fusion
    public static com.syvanex.data.Fusion NoFused(int pieceid)
    {
        // find fusion
        com.syvanex.data.Fusion fusion = GameData.instance.GetFusion(pieceid);
        if (fusion != null)
        {
            com.syvanex.data.Item item = GameData.instance.getItem(fusion.itemId);
            // A recipe is returned only when the item it produces has a current depot version
            // below 0; otherwise null.
            if (item != null && DepotManager.GetCurrentVersion(item.modelType) < 0)
                return fusion;
        }
        return null;
    }
    
    public static com.syvanex.data.Fusion CanFused(int pieceid)
    {
        com.syvanex.data.Fusion fusion = NoFused(pieceid);
        if (fusion != null)
        {
            com.syvanex.item.Item depot = DepotManager.GetDynamic(pieceid);
            // Also requires the depot to hold at least fusion.number pieces; 30 held against a
            // number of 50 gives null.
            return (depot != null && depot.subcount >= fusion.number) ? fusion : null;
        }
        return null;
    }
    public static void TryFusion(IEnumerable<int> pieceIds)
    {
        // Each id is checked against the current depot counts, and one request is sent for every
        // id that passes.
        foreach (int pieceid in pieceIds)
        {
            com.syvanex.data.Fusion fusion = CanFused(pieceid);
            if (fusion != null)
                GoFusion(fusion);
        }
    }
    static void GoFusion(com.syvanex.data.Fusion fusion)
    {
        // Sends the recipe's partsId rather than the piece id.
        GsServer.Instance.Send(new CsPartsHecheng(fusion.partsId));
    }
    public static void Response(ScPartsHecheng hecheng)
    {
        if (GunFusion != null)
            GunFusion(hecheng.partsid);
    }
    // 卖出皇牌碎片
    public static void SellPiece(int id, int num)
    {
        GsServer.Instance.Send(new CsSellParts(id, num));
    }
    public static void Response(ScSellParts sell)
    {
        if (PieceSell != null)
            PieceSell(sell.partsid, sell.number);
    }
    #endregion
    public static bool GoPromote()
    {
        // Both the current and the next part must exist, or nothing is sent and false is returned.
        com.syvanex.data.Part current = CurrentPart, next = NextPart;
        // 库存足够
        if (current != null && next != null)
        {
            // Too few pieces opens the SplinterMaker dialog instead of sending; 4 pieces against
            // parts 5 fails.
            if (Strengthener.GetPieces(current) < current.parts)
            {
                DialogMgr.Load("SplinterMaker", false);
                return false;
            }
            CsTransform tran = new CsTransform(current.id, next.id);
            // PartWindow receives the same request object before it is sent.
            PartWindow.OnProcess(tran);
            GsServer.Instance.Send(tran);
            return true;
        }
        return false;
    }
    public static bool GoProgress(int price)
    {
        // studyPoint stays -1 until SynPoint stores a value, so before the first sync even a price
        // of 0 fails and opens the ResearchPointsMaker dialog.
        if (studyPoint < price)
        {
            DialogMgr.Load("ResearchPointsMaker", false);
            return false;
        }
        com.syvanex.data.Part part = CurrentPart;
        if (part != null)
        {
            GsServer.Instance.Send(new CsGunResearch(part.id));
            return true;
        }
        return false;
    }

    static void GoGacha(ConfirmBox.Style style)
    {
        // Confirm-box callback that acts only on Yes.
        if (style == ConfirmBox.Style.Yes)
        {
            WindowMgr.LoadWindow("GachaWindow");
        }
    }
    // 处理开始
    static void GoSlot(ConfirmBox.Style style)
    {
        if (style == ConfirmBox.Style.Yes)
            FormMgr.Load("SlotForm");
    }
    // 拉杆完成
    public static void Start(int mult, List<int> ids)
    {
        // Restores AppSurplus to AppTimes, copies the first three ids (ids must hold at least
        // three), clears the fourth reel and marks three reels valid before notifying.
        multiple = mult;
        AppSurplus = Strengthener.AppTimes;
        slots[0] = ids[0];
        slots[1] = ids[1];
        slots[2] = ids[2];
        slots[3] = 0;
        slotValids = 3;
        if (ThriceSlot != null)
            ThriceSlot(slots[0], slots[1], slots[2]);
    }
    public static void Extra(int id, int surplus)
    {
        // Fills the fourth reel, makes all four reels valid and takes the remaining pull count as
        // given.
        slots[3] = id;
        slotValids = 4;
        AppSurplus = surplus;
        if (ExtraSlot != null)
            ExtraSlot(slots[3]);
    }
    public static void End(int points)
    {
        if (SlotEnd != null)
            SlotEnd(points);
        // The points are logged to TalkingData as a string.
        TalkingDataGA.OnEvent("Equip_StudyPoint", new Dictionary<string, object> { { "points", points.ToString() } });
    }
    public static void FailRes(int ret)
    {
        // Codes not listed show nothing.
        switch (ret)
        {
            case 1: Callboard.Show(30); break; // gem不足
            case 2: Callboard.Show(328); break; // 不能有效状态
        }
    }
    // 同步
    public static void SynPoint(int points)
    {
        studyPoint = points;
        if (StudyPoint != null)
            StudyPoint(points);
        
    }
    // 返回交易confirmed
    public static void SalePoint(int ret, int usedpoint, int addhonor)
    {
        // Only code 0 raises GainHonor; other listed codes only show a notice, and unlisted codes
        // do nothing.
        switch (ret)
        {
            case 0: // successed
                Callboard.Show(329);
                if (GainHonor != null)
                    GainHonor(usedpoint, addhonor);
                break;
            case 1:
                Callboard.Show(30);
                break;
            case 2:
                Callboard.Show(327);// Insufficient study points（pieces）for exchange
                break;
        }
    }
    public static void GunProgress(Dictionary<int, int> guns)
    {
        // Replaces the whole map, so guns missing from the new data read 0 in GetGunProgress.
        gunProgress.Clear();
        foreach (int id in guns.Keys)
        {
            gunProgress.Add(id, guns[id]);
        }
    }
    public static void GunResearch(int gunid, int progress)
    {
        gunProgress[gunid] = progress;
        if (ProgressGun != null)
            ProgressGun(gunid, progress);
        // The item's star value is logged as the level.
        var item = GameData.instance.getItem(gunid);
        TalkingDataGA.OnEvent("GunResearch", new Dictionary<string, object>
        {
            {"id", gunid.ToString()},
            {"progress", progress.ToString()},
            {"level", item.star},
        });
    }
    public static void GunPromote(int gunid)
    {
        gunProgress[gunid] = 0;
        // Takes the version returned by AddItemVersion and writes the field directly, bypassing
        // VersionType, so BrowseGun is not raised.
        versionType = DepotManager.AddItemVersion(gunid);
        if (PromoteGun != null)
            PromoteGun(gunid);
        TalkingDataGA.OnEvent("GunPromote", new Dictionary<string, object> { { "id", gunid.ToString() } });
    }
    #region
    /// <summary>
    /// These four fields are set by MultBet and Start or Extra, and ResetBet restores them to their
    /// defaults.
    /// </summary>
    public static bool Mutiple = false;
    public static int MultiTimes = 1;
    public static int PauseSames = 1;
    public static int AppSurplus = AppTimes;
    public static void ResetBet()
    {
        Mutiple = false;
        MultiTimes = 1;
        PauseSames = 1;
        AppSurplus = Strengthener.AppTimes;
        // Reel contents are kept, but with no valid reels HasPair finds nothing.
        slotValids = 0;
    }
    
    // 检查是否满足条件
    public static bool CheckAccount(bool info)
    {
        // A honor stake is checked against honor and a gem stake (moneytype 0) against gems; any
        // other moneytype passes. The info flag only controls whether a notice is shown.
        if (moneytype == 1 && UserManager.GetHornor() < amount)
        {
            if (info)
                Callboard.Show(29);
            return false;
        }
        if (moneytype == 0 && UserManager.GetGem() < amount)
        {
            if (info)
                Callboard.Show(30);
            return false;
        }
        return true;
    }
    // 下注
    public static void DoStake(int type, int times)
    {
        moneytype = type;
        amount = times;
        // The multiple is recomputed from the new stake immediately.
        multiple = CalcMultiple();
    }
    // 倍投
    public static void MultBet(int times, int sames)
    {
        Mutiple = true;
        MultiTimes = times;
        PauseSames = sames;
    }

    // 是否有对子
    public static bool HasPair(int slotid)
    {
        int repeat = 0;
        // Only the first slotValids reels are counted; reels 5, 7, 5 with three valid give 2,
        // which returns true.
        for (int i = 0; i < slotValids && i < slots.Length; ++i)
        {
            if (slotid == slots[i]) ++repeat; // find pairs
        }
        return repeat > 1;
    }
    // 获取最大的重复的
    public static int GetSames(int count = 3)
    {
        // The largest number of times any single id appears in the first count reels: 5, 5, 9
        // gives 2, three different ids give 1, and a count of 0 gives 0.
        int sames = 0;
        var pairs = Pairs(slots, count);
        foreach (var p in pairs)
        {
            if (p.Value > sames) sames = p.Value;
        }
        return sames;
    }
    // 获取最大的第四位
    public static int GetMaxSlot4()
    {
        var pairs = Pairs(slots, 3);
        int slot4Id = 0, max = 0;
        foreach (var p in pairs)
        {
            if (p.Value > max)
            {
                slot4Id = p.Key;
                max = p.Value;
            }
        }
        // An id seen at least twice in the first three reels is returned directly; reels 5, 9, 5
        // return 5.
        if (max > 1)
            return slot4Id;
        // 返回一个最大赔率
        var s1 = GameData.instance.GetSlot(slots[0]);
        var s2 = GameData.instance.GetSlot(slots[1]);
        var s3 = GameData.instance.GetSlot(slots[2]);
        // Otherwise returns the reel with the largest win[0]; the comparisons are strict, so ties
        // go to the later reel.
        return s1.win[0] > s2.win[0] ? (s1.win[0] > s3.win[0]) ? s1.id : s3.id : (s2.win[0] > s3.win[0]) ? s2.id : s3.id;
    }
    // 获取可能的倍数
    public static int GetOdds(int count)
    {
        return GetOdds(slots, count);
    }
    // 根据轮轴获取倍率
    static int GetOdds(int[] tmpslots, int count)
    {
        // Ids are grouped by how often they repeat, and every id repeated k times, with k of at
        // least 2, adds its win[k - 2]. Reels 5, 5, 9, 9 add win[0] of 5 and of 9; reels 5, 5, 5,
        // 9 add win[1] of 5; single ids add nothing.
        int multiple = 0;
        var pairs = Pairs(tmpslots, count);
        var cnt = Counter(pairs);
        foreach (KeyValuePair<int, List<int>> kv in cnt)
        {
            if (kv.Key > 1)
            {
                var list = kv.Value;
                foreach (int slotid in list)
                {
                    SlotMachine machine = GameData.instance.GetSlot(slotid);
                    if (machine != null)
                        multiple += machine.win[kv.Key - 2];// 0 base
                }
            }
        }
        return multiple > 0 ? multiple : 0;
    }
    // 获取最大收入
    public static int GetTopIncome()
    {
        int[] tmp = new int[4];
        Array.Copy(slots, tmp, 4);
        // Scores a copy of the reels with the GetMaxSlot4 choice placed fourth. Reels 5, 9, 5
        // become 5, 9, 5, 5, which scores win[1] of 5.
        tmp[3] = GetMaxSlot4(); // maximum slot(fourth)
        return GetOdds(tmp, 4);
    }
    // 转化为map
    static Dictionary<int, int> Pairs(int[] src, int count)
    {
        var pairs = new Dictionary<int, int>();
        // Counts how often each id appears among the first count entries, bounded by the array
        // length.
        for (int i = 0; i < count && i < src.Length; ++i)
        {
            int id = src[i];
            if (pairs.ContainsKey(id))
                pairs[id]++;
            else pairs[id] = 1;
        }
        return pairs;
    }
    static Dictionary<int, List<int>> Counter(Dictionary<int, int> pairs)
    {
        // Inverts the counts into a map from repeat count to the ids that have it.
        var cnt = new Dictionary<int, List<int>>();
        foreach (int key in pairs.Keys)
        {
            int v = pairs[key];
            List<int> keys;
            if (!cnt.TryGetValue(v, out keys))
            {
                keys = new List<int>();
                cnt.Add(v, keys);
            }
            keys.Add(key);
        }
        return cnt;
    }
    public static int GetAppendPrice(int sames, int slot4id, int appends = 0)
    {
        SlotMachine slot = GameData.instance.GetSlot(slot4id);
        if (slot != null)
            return slot.price[sames - 1] + (appends > 0 ? slot.premium[appends - 1] : 0);
        else return 1;
    }
    #endregion
    public static bool IsMaxProfit(int slot)
    {
        // True when the slot matches the fourth reel that GetTopIncome would choose.
        return GetMaxSlot4() == slot;
    }
}
