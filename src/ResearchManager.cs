using System.Collections.Generic;
using com.syvanex.equip;


/// <summary>
/// Buys research parts and keeps their counts (ScPartsInfo, ScBuyParts); the rest is an empty stub
/// apart from two analytics purchase reports.
/// </summary>
public static class ResearchManager
{
    private static Dictionary<int, int> parts = new Dictionary<int, int>();
    // ScBuyParts names no part: its count is that of the part last asked for.
    private static int buyingPart;

    public static void Response(ScRefreshFameTimes refreshFameTimes)
    {
    }

    /// <summary>
    /// Reports the activation cost to TalkingData as one purchase of the item named
    /// activeResearchGroup.
    /// </summary>
    public static void Response(ScActivateGroup core)
    {
        TDGAItem.OnPurchase("activeResearchGroup", 1, core.cost);
    }

    public static void Response(ScResearchTimes researchTimes)
    {
    }

    public static void Response(ScBuyParts scBuyParts)
    {
        parts[buyingPart] = scBuyParts.part;
    }

    /// <summary>
    /// Each fame list reply is counted as a refresh purchase for its cost, including a zero cost.
    /// </summary>
    public static void Response(ScFameList scFameList)
    {
        TDGAItem.OnPurchase("refreshFame", 1, scFameList.cost);
    }

    public static void Response(ScGroupStatus scGroupStatus)
    {
    }

    public static void Response(ScPartsInfo scPartsInfo)
    {
        parts = scPartsInfo.parts;
    }

    public static void Response(ScResearch scResearch)
    {
    }

    public static void Response(ScResearchInfo scResearchInfo)
    {
    }

    public static void Response(ScTransform scTransform)
    {
    }

    public static void ActiveGroup(int gid)
    {
        // 聚焦研究组基本上没有用了
    }

    public static void BuyParts(int gunid)
    {
        buyingPart = gunid;
        GsServer.Instance.Send(new CsBuyParts(gunid));
    }

    public static void RefreshFame()
    {
    }

    public static void Research(int gid)
    {
    }

    public static void Transform(int gunid, int newgunid)
    {
    }

    public static void FetchResearchInfo()
    {
    }

    /// <summary>
    /// 0 for a part not held; GetMaxVersion below always returns 0, for every model type.
    /// </summary>
    public static int GetPartCount(int pid)
    {
        int count = 0;
        parts.TryGetValue(pid, out count);
        return count;
    }

    public static int GetMaxVersion(int modelType)
    {
        return 0;
    }
}
