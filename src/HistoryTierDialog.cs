/*
 * Shows the player's tier for each past season. Showing the dialog asks FightManager for rank
 * history. When RankHistoryReady fires, the season-to-score map is turned into item data, sorted
 * newest season first and handed to the HistoryTierMgr list, which renders it. The marshal pair
 * keeps the list's game object in a ResourceHolder so unmarshal can restore the reference.
 */
using com.syvanex.data;
using com.syvanex.fight;
using com.syvanex.io;
using System.Collections.Generic;
using UnityEngine;

public class HistoryTierDialog : CloseDialog, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
    new public const int MarshalId = 37;
    public HistoryTierMgr historys;
    private readonly List<HistoryTierItemData> tierDatas = new List<HistoryTierItemData>();

    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder sh = GetComponent<ResourceHolder>();
        if (sh == null)
            sh = gameObject.AddComponent<ResourceHolder>();

        sh.holdedResource = new Object[1];
        sh.holdedResource[0] = historys.gameObject;

        return os;
    }

    public override void Awake()
    {
        base.Awake();

        historys.animType = UIGrid.AnimationType.JustFadeIn;
        historys.grid.cellHeight = 130.0f;
    }

    public void OnShowDialog()
    {
        FightManager.RankHistory();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Subscribing only while enabled means a hidden dialog ignores history results; OnDisable
        // removes the same handler.
        FightManager.RankHistoryReady += OnRankHistoryReady;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        FightManager.RankHistoryReady -= OnRankHistoryReady;
    }

    void OnRankHistoryReady()
    {
        // The list object is reused, so old entries are dropped before it is refilled.
        tierDatas.Clear();
        foreach (KeyValuePair<int, int> history in FightManager.rankhistory)
        {
            tierDatas.Add(new HistoryTierItemData() { season = history.Key, score = history.Value });
        }
        tierDatas.Sort(Compare);

        historys.SetDataSouce(tierDatas);

        StartCoroutine(historys.RenderTask());
    }

    /// <summary>
    /// Sorts by descending season: with d1 at season 3 and d2 at season 5 it returns 5 - 3 = 2, so
    /// season 5 comes first.
    /// </summary>
    public static int Compare(HistoryTierItemData d1, HistoryTierItemData d2)
    {
        return d2.season - d1.season;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder sh = GetComponent<ResourceHolder>();
        if (sh == null)
            return os;

        historys = Util.UnmarshalBehaviourAsType<HistoryTierMgr>(sh.holdedResource[0]);

        return os;
    }
}
