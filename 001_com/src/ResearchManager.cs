using com.syvanex.equip;


/// <summary>
/// Everything here is an empty stub apart from two analytics purchase reports; sends and queries do
/// nothing.
/// </summary>
public static class ResearchManager
{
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
    /// Always returns 0 whatever the part id; GetMaxVersion below does the same for every model
    /// type.
    /// </summary>
    public static int GetPartCount(int pid)
    {
        int count = 0;
        return count;
    }

    public static int GetMaxVersion(int modelType)
    {
        return 0;
    }
}
