/*
 * Keeps the player's recharge and VIP status. Sync takes the server's VIP level and total cash,
 * and queues the level-up dialog only on a real increase. The cashgemall setter and the discount
 * response raise events for listeners. Other code reads vipLevelCurrent, which is -1 until the
 * first Sync.
 */
using System.Collections.Generic;

public static class RechargeData {

    public const int PresentVipLevel = 5;
    public const int PresentCount = 5;

    public static int PresentIndex = 0;

    public static event System.Action OnCashGemFetched;
    public static event System.Action VipCashChanged;
    public static event System.Action DiscountChanged;

    public const float SaleRate = 0.5f;
    public const int SaleDays = 3;

    public static int firstRecharge = 0;

    public static readonly List<int> recharged = new List<int>();
    
    public static int accumulateValue = 0;
    public static int vipLevelCurrent = -1;
    public static int vipLevelPrevious = -1;

    private static int _cashgemall = -1;
    public static int cashgemall {
        get { return _cashgemall; }
        // Setting -1 stores the value without raising OnCashGemFetched.
        set { 
            _cashgemall = value;

            if (value != -1 && OnCashGemFetched != null) OnCashGemFetched();
        }
    }

    public static int DiscountStatus = 2;
    /// <summary>
    /// Three days (259200 s) minus the user's LifeTime; it goes negative once that time has passed.
    /// </summary>
    public static int DiscountRemainTime { get { return SaleDays * ActivityManager.SecondPerDay - UserManager.LifeTime; } }

    public static void triggerDiscoutChanged()
    {
        if (DiscountChanged != null) DiscountChanged();
    }

    public static void Sync(int lvl, int cash)
    {
        // A level-up needs a known earlier level, so the first Sync after start, while the level
        // is still -1, never queues the dialog.
        bool levelup = vipLevelCurrent != -1 && vipLevelCurrent < lvl;
        if (levelup)
        {
            vipLevelPrevious = vipLevelCurrent;
        }
        vipLevelCurrent = lvl;
        accumulateValue = cash;

        if (UserManager.userInfo.pro != null)
        {
            UserManager.userInfo.pro.vipstatus = lvl;
        }

        if (VipCashChanged != null) { VipCashChanged(); }

        if (levelup) {
            DialogMgr.queueDialog("VipLevelUp");
        }
    }

    public static void Response(com.syvanex.shop.ScCashDiscountStatus status)
    {
        DiscountStatus = status.discount;
        if (DiscountChanged != null) DiscountChanged();
    }

    public static int vipLevelNext 
    {
        // Steps up by one only when a VIP config exists for the next level, so at the top level it
        // returns the current level.
        get { 
            return vipLevelCurrent + (null != GameData.instance.GetVip(vipLevelCurrent + 1) ? 1 : 0); 
        }
    }

    public static bool CanPresent { get { return vipLevelCurrent >= PresentVipLevel; } }
}
