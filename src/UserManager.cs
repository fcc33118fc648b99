using UnityEngine;
using System;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.user;

/// <summary>
/// Static client-side mirror of the signed-in player: role info and account, VIP and month card,
/// rewards, ranking and tutorial state. Server messages (UserManager.Response.cs) overwrite these
/// fields and raise the matching events; Reset clears them for the next login.
/// </summary>
public static partial class UserManager
{
    /// <summary>
    /// Tutorial step that marks the guide as done; GreenHandWizzard uploads it when its last step
    /// ends.
    /// </summary>
    public const int FreshmanDone = 14;

    /// <summary>
    /// The role and its balances. The account fields keep the server's names: money is shown as
    /// gold, gold as gems and diamond as honor (see HeaderMgr and StoreHeader).
    /// </summary>
    public class UserInfo
    {
        public int id;
        public int gold;
        public int money;
        public int diamond;
        public Property pro;
    }

    public static event Action<int, int, int> onAccountChange;
    public static event Action onSynAccount;
    public static event Action onUserInfoLoaded;
    public static event Action UserNameChanged;
    public static event Action<int> userIconChanged;
    public static event Action RankChange;
    public static event Action<int> createRoleResult;
    public static event Action<int> QuickModeChanged;
    public static event Action<string> rollingMessageReceived;
    public static event Action<int> freshStatusChanged;
    public static event Action refreshGreenFightStatus;

    public static readonly UserInfo userInfo = new UserInfo();
    public static bool isUserInfoLoaded = false;
    public static bool justLogined = false;

    // Cross-server ids: the id this role has in a room of another server.
    public static int UserReplaceId = -1;
    public static int UserRoomReplaceId = -1;

    /// <summary>
    /// Tutorial progress from the server; int.MaxValue until the first sync, which keeps the guide
    /// and its buttons hidden.
    /// </summary>
    public static int greenHandProgress = int.MaxValue;

    public static bool isSnsRewarding = false;
    public static int GoldGainTimes = 0;
    public static int GoldGainCounts = 0;

    // First account sync after a reset sets the counters outright; later ones animate them.
    private static bool accountSynced = false;
    private static bool greenFightFinished = true;
    // Level-ups waiting for their dialog; they are held while the tutorial runs.
    private static readonly List<int> levelUps = new List<int>();
    private static readonly HashSet<int> headIcons = new HashSet<int>();

    #region Reset
    /// <summary>
    /// Clears everything learnt from the previous login. Listeners stay subscribed.
    /// </summary>
    public static void Reset()
    {
        userInfo.id = 0;
        userInfo.gold = 0;
        userInfo.money = 0;
        userInfo.diamond = 0;
        userInfo.pro = null;
        isUserInfoLoaded = false;
        accountSynced = false;
        justLogined = false;

        ResetCrossData();

        greenHandProgress = int.MaxValue;
        greenFightFinished = true;
        levelUps.Clear();
        headIcons.Clear();

        isSnsRewarding = false;
        GoldGainTimes = 0;
        GoldGainCounts = 0;

        scDailyRewardInfo = null;
        nextOnlineRewardTime = -1f;
        fightRewardInfo = null;
        scoreRewardInfo = null;
        LoginReward = new com.syvanex.shop.ScVipLoginReward();

        fightStat = null;
        DingJi = new com.syvanex.fight.ScRankDingji();
        PointDelta = 0;
        isUpTier = false;
    }

    public static void ResetCrossData()
    {
        UserReplaceId = -1;
        UserRoomReplaceId = -1;
    }
    #endregion

    #region Role
    /// <summary>
    /// Inside a cross-server room the role logs in with the id that server gave it.
    /// </summary>
    public static int GetUserId()
    {
        return UserReplaceId > 0 ? UserReplaceId : userInfo.id;
    }

    /// <summary>
    /// True for this role's own id and for the ids it has in a cross-server room or fight.
    /// </summary>
    public static bool isOwner(int roleid)
    {
        if (roleid == userInfo.id) return true;
        if (UserReplaceId > 0 && roleid == UserReplaceId) return true;
        return UserRoomReplaceId > 0 && roleid == UserRoomReplaceId;
    }

    public static string UserName
    {
        get { return userInfo.pro != null ? userInfo.pro.name : string.Empty; }
    }

    public static int GetRank()
    {
        return userInfo.pro != null ? userInfo.pro.rank : 0;
    }

    public static int GetExp()
    {
        return userInfo.pro != null ? userInfo.pro.exp : 0;
    }

    public static int VipStatus
    {
        get { return userInfo.pro != null ? userInfo.pro.vipstatus : 0; }
    }

    /// <summary>
    /// A member is a month-card holder (Colors.Member paints such names red).
    /// </summary>
    public static bool IsMember
    {
        get { return userInfo.pro != null && userInfo.pro.monthcard > 0; }
    }

    /// <summary>
    /// Seconds since the role was created, by the device clock; 0 before the role info arrives.
    /// </summary>
    public static int LifeTime
    {
        get
        {
            if (userInfo.pro == null) return 0;
            return (int)(DateTime.Now - CalendarUtil.timeToServer(userInfo.pro.createtime)).TotalSeconds;
        }
    }

    /// <summary>
    /// The recharge bonus runs in the same window after role creation as the sale.
    /// </summary>
    public static int RechargeRewardRemainTime
    {
        get { return RechargeData.DiscountRemainTime; }
    }

    public static bool IsSameServer(int serverid)
    {
        return serverid == GsServer.Instance.serverId;
    }

    public static bool Contain(int iconid)
    {
        return headIcons.Contains(iconid);
    }

    public static bool ChampionLevel(int level)
    {
        return userInfo.pro != null && userInfo.pro.championiconlevel >= level;
    }

    public static Dictionary<int, int> GetMedals()
    {
        return userInfo.pro != null ? userInfo.pro.medals : new Dictionary<int, int>();
    }

    /// <summary>
    /// Total number of medals this role holds.
    /// </summary>
    public static int GetMetalCount()
    {
        int count = 0;
        foreach (KeyValuePair<int, int> item in GetMedals())
        {
            count += item.Value;
        }
        return count;
    }

    /// <summary>
    /// Splits a medal table (id to times gained) by the medal's levelType: 1 gold, 2 silver,
    /// 3 bronze.
    /// </summary>
    public static MetalCount GetMetalCount(Dictionary<int, int> medals)
    {
        MetalCount count = new MetalCount();
        if (medals == null) return count;
        foreach (KeyValuePair<int, int> item in medals)
        {
            Medal medal = CsRankMgr.instance.getMedal(item.Key);
            if (medal == null) continue;
            switch (medal.levelType)
            {
                case 1: count.gold += item.Value; break;
                case 2: count.silver += item.Value; break;
                case 3: count.tong += item.Value; break;
            }
        }
        return count;
    }

    public static void QuickChange(int modeid)
    {
        if (QuickModeChanged != null) QuickModeChanged(modeid);
    }
    #endregion

    #region Account
    public static int GetGem()
    {
        return userInfo.gold;
    }

    public static int GetMoney()
    {
        return userInfo.money;
    }

    public static int GetHornor()
    {
        return userInfo.diamond;
    }

    /// <summary>
    /// Tells the counters to animate to the balances held now, e.g. after a local deduction.
    /// </summary>
    public static void UpdateAccount()
    {
        if (onAccountChange != null) onAccountChange(userInfo.money, userInfo.gold, userInfo.diamond);
    }

    /// <summary>
    /// Only the first nonzero price counts, in the order gem, honor, gold (as GameData.SetIconPrice
    /// shows it). Returns 0 when the balance covers it, else -3 (gem), -2 (honor) or -1 (gold),
    /// and then shows the shortfall notice when info is set.
    /// </summary>
    private static int CheckPrice(int gem, int honor, int gold, bool info)
    {
        if (gem > 0)
        {
            if (GetGem() >= gem) return 0;
            // 钻石不足
            if (info) Callboard.Show(30);
            return -3;
        }
        if (honor > 0)
        {
            if (GetHornor() >= honor) return 0;
            if (info) Callboard.Show(29);
            return -2;
        }
        if (gold > 0)
        {
            if (GetMoney() >= gold) return 0;
            if (info) Callboard.Show(31);
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Price after a sale rate, rounded up as the shop shows it (e.g. 0.5 of 15 is 8).
    /// </summary>
    public static int CanBuy(Shop shop, float rate, bool info)
    {
        return CheckPrice(Mathf.CeilToInt(rate * shop.gem), Mathf.CeilToInt(rate * shop.bloodGem), Mathf.CeilToInt(rate * shop.gold), info);
    }

    public static bool CanBuy(Shop shop, float rate)
    {
        return CanBuy(shop, rate, true) >= 0;
    }

    public static bool CanBuy(Shop shop, int count)
    {
        return CheckPrice(shop.gem * count, shop.bloodGem * count, shop.gold * count, true) >= 0;
    }

    public static bool CanBuy(Price price)
    {
        return CanBuy(price, 1);
    }

    public static bool CanBuy(Price price, int count)
    {
        return CheckPrice(price.gem * count, price.bloodGem * count, price.gold * count, true) >= 0;
    }

    public static bool CanBuy(Price price, uint count, bool info)
    {
        int times = (int)count;
        return CheckPrice(price.gem * times, price.bloodGem * times, price.gold * times, info) >= 0;
    }

    public static bool CanBuy(Role role)
    {
        return CheckPrice(role.gem, role.bloodGem, role.gold, true) >= 0;
    }

    public static bool CanBuy(Gift gift)
    {
        return CheckPrice(gift.price, 0, 0, true) >= 0;
    }

    public static bool CanBuy(VIPGift gift)
    {
        return CheckPrice(gift.gem, 0, 0, true) >= 0;
    }

    public static bool CanBuy(LotteryPrice price)
    {
        return CheckPrice(price.price, 0, 0, true) >= 0;
    }

    /// <summary>
    /// Research parts are paid in honor, like the pieces they are sold for.
    /// </summary>
    public static bool CanBuy(Part part)
    {
        return CheckPrice(0, part.price, 0, true) >= 0;
    }

    public static bool CanBuy(ChampionCup cup)
    {
        return CheckPrice(cup.gem, 0, cup.gold, true) >= 0;
    }

    /// <summary>
    /// A group with no price but a month-card entry is for month-card holders only.
    /// </summary>
    public static bool CanBuy(SeekWeaponGroup group)
    {
        if (group.diamondPrice <= 0 && group.honorPrice <= 0 && group.goldPrice <= 0)
        {
            return group.monthCard == null || group.monthCard.Count == 0 || IsMember;
        }
        return CheckPrice(group.diamondPrice, group.honorPrice, group.goldPrice, true) >= 0;
    }

    /// <summary>
    /// Repairs are paid in gold.
    /// </summary>
    public static bool CanRepair(int golds)
    {
        if (GetMoney() >= golds) return true;
        Callboard.Show(31);
        return false;
    }
    #endregion

    #region Tutorial
    /// <summary>
    /// The guide runs while the progress is a step below FreshmanDone.
    /// </summary>
    public static bool IsInGreenMode
    {
        get { return greenHandProgress >= 0 && greenHandProgress < FreshmanDone; }
    }

    public static bool IsWelcomModeFinished
    {
        get { return !IsInGreenMode; }
    }

    public static bool isGreenEquipCleared
    {
        get { return !IsInGreenMode; }
    }

    public static bool isGreenBuyCleared
    {
        get { return !IsInGreenMode; }
    }

    public static bool isGreenFightFinished
    {
        get { return greenFightFinished; }
        set
        {
            if (greenFightFinished == value) return;
            greenFightFinished = value;
            if (refreshGreenFightStatus != null) refreshGreenFightStatus();
        }
    }

    /// <summary>
    /// Records a guide step and reports it to the server. Returns false once the guide is over,
    /// which makes the wizard hide.
    /// </summary>
    public static bool UploadFreshStatus(int step)
    {
        if (!IsInGreenMode) return false;
        if (step != greenHandProgress)
        {
            greenHandProgress = step;
            GsServer.Instance.Send(new CsFreshmanProgress(step));
        }
        return true;
    }

    /// <summary>
    /// Resumes the guide at its current step after a window or dialog that may belong to it.
    /// </summary>
    public static void TrytTriggerWeaponInstrument()
    {
        if (IsInGreenMode && GreenHandWizzard.instance != null)
        {
            GreenHandWizzard.instance.Trigger();
        }
    }

    /// <summary>
    /// After a gacha the guide may go on to equipping what was drawn.
    /// </summary>
    public static void CheckTriggerEquip()
    {
        TrytTriggerWeaponInstrument();
    }

    /// <summary>
    /// Once per login, outside the guide, the announcement is shown.
    /// </summary>
    public static void CheckShowAnnouce()
    {
        if (!justLogined || IsInGreenMode) return;
        justLogined = false;
        DialogMgr.queueDialog("Annoncement");
    }

    /// <summary>
    /// Shows the level-up dialog for each level gained, unless the guide is running; the guide
    /// calls this again when it hides, and the gacha when it completes.
    /// </summary>
    public static void CheckLevelUp()
    {
        if (levelUps.Count == 0 || IsInGreenMode || GreenHandWizzard.IsShow) return;
        LevelUpDialog dialog = DialogMgr.Get("LevelUp") as LevelUpDialog;
        if (dialog == null) return;
        foreach (int rank in levelUps)
        {
            dialog.SetData(rank);
        }
        levelUps.Clear();
        DialogMgr.queueDialog(dialog);
    }
    #endregion
}
