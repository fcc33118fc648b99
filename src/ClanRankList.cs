/*
 * List of ranking rows; each entry pairs a clan summary with its rank.
 */
using com.syvanex.society;
using UnityEngine;

/// <summary>
/// 家族排行列表
/// </summary>
public class ClanRankList : ListComponent<ClanRankListData>
{
}

public class ClanRankListData
{
    public SocietyBriefInfo info;

    public int rank;
}
