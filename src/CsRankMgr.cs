/*
 * Loads rank groups, ranks and medals from config once through a lazily created singleton. Ranks
 * and medals are read by 1-based position with clamping, while ranks are also grouped by their
 * group number for per-group lookups and summed for experience totals.
 */
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class CsRankMgr
{
    private const string UI_MEDAL_PATH = "UI/Images/Icon/Medal";
    private const string UI_RANK_PATH = "UI/Images/Icon/Rank";

    private readonly IList<Rank> ranks;
    private readonly IList<Medal> medals;
    private readonly Dictionary<int, LinkedList<Rank>> groupRanks = new Dictionary<int, LinkedList<Rank>>();
    private readonly Dictionary<int, string> groupMap = new Dictionary<int, string>();
    private static CsRankMgr mInstance;

    public static CsRankMgr instance
    {
        get
        {
            return mInstance ?? (mInstance = new CsRankMgr());
        }
    }

    private CsRankMgr()
    {
        RankGroupMgr rankG = Config.getCfgData<RankGroupMgr>();
        foreach (var g in rankG.RankGroup)
        {
            // A repeated group id overwrites the earlier name, so only the last one is kept.
            groupMap[g.id] = g.group;
        }
        RankMgr rankMgr = Config.getCfgData<RankMgr>();
        ranks = rankMgr.Rank;
        foreach (var rank in ranks)
        {
            LinkedList<Rank> rs;
            if (!groupRanks.TryGetValue(rank.group, out rs))
            {
                groupRanks[rank.group] = rs = new LinkedList<Rank>();
            }
            // Ranks within a group keep their config order, so the first entry of a group is the
            // one listed earliest.
            rs.AddLast(rank);
        }
        MedalMgr m_Mgr = Config.getCfgData<MedalMgr>();
        medals = m_Mgr.Medal;
    }

    public Rank getRank(int id)
    {
        // The id is treated as a 1-based position and clamped into range. With 3 ranks, an id of 0
        // or less returns the first rank and an id of 7 returns the third, so out-of-range ids
        // never throw on a non-empty list.
        return ranks[Mathf.Clamp(id, 1, ranks.Count) - 1];
    }

    public string getRankIconPath(int id)
    {
        Rank r = getRank(id);
        // Icon_Rank_1 is the name used when no rank is returned.
        var icon = r == null ? "Icon_Rank_1" : r.icon;
        return string.Format("{0}/{1}", UI_RANK_PATH, icon);
    }

    public Medal getMedal(int id)
    {
        // Uses the same 1-based clamping as getRank, so with 5 medals an id of 9 gives the fifth
        // medal.
        return medals[Mathf.Clamp(id, 1, medals.Count) - 1];
    }

    public IList<Medal> getMedals()
    {
        return medals;
    }

    public string getMedalIconPath(int id)
    {
        Medal medal = getMedal(id);
        return medal != null ? string.Format("{0}/{1}", UI_MEDAL_PATH, medal.icon) : null;
    }

    public Rank getLevelRank(int level)
    {
        // The argument is a group key, not a rank id; the method returns the earliest-listed rank
        // of that group, or null if the group does not exist.
        if (groupRanks.ContainsKey(level))
        {
            return groupRanks[level].First.Value;
        }
        return null;
    }

    /// <summary>
    /// Adds up exp over every rank whose id is at most level. For example, ranks 1, 2 and 3 with
    /// exp 10, 20 and 30 and a level of 2 give 30.
    /// </summary>
    public int GetRankExp(int level)
    {
        int exp = 0;
        foreach (Rank rank in ranks)
        {
            if (rank.id <= level)
            {
                exp += rank.exp;
            }
        }
        return exp;
    }

    public LinkedList<Rank> GetGroupRank(int id)
    {
        LinkedList<Rank> rank;
        if (groupRanks.TryGetValue(id, out rank))
        {
            return rank;
        }
        return null;
    }
}
