/*
 * Clan panel that summarises the clan craft challenge: the player's score, the clan rank and
 * score, the best round, the in-clan rank, last season's rank, the remaining attempts and a fixed
 * set of top clan slots. Showing the panel draws whatever ChallengeInfo is cached and asks the
 * server for a refresh. When ChallengeInfoChanged fires, the panel redraws without sending another
 * request, which avoids a request loop. The buttons open the ranking dialogs, the exchange, the
 * help and the level choice, or send a reward claim. Clicking a filled top clan slot opens that
 * clan's view.
 */
using UnityEngine;
using System;

public class ClanCrafts : ClanPanel
{
    /// <summary>
    /// One top clan slot: the clickable object, its label, and the id of the clan shown there (0
    /// when the slot is empty).
    /// </summary>
    [Serializable]
    public class ClanRecord
    {
        public GameObject clanObj;
        public UILabel name;

        public int clanid { get; private set; }

        public void Set(string nm, int id = 0)
        {
            name.text = nm;
            clanid = id;
        }
    }

    public UILabel mineScore;
    public UILabel clanRank;
    public UILabel clanScore;
    public UILabel record;
    public UILabel inclan;
    public UILabel champion;
    public UILabel times;

    public GameObject exchange;
    public GameObject RankClan;
    public GameObject RankPerson;
    public GameObject check;
    public GameObject obtain;
    public GameObject start;

    public ClanRecord[] records;

    #region unity callbacks

    public void Awake()
    {
        UIEventListener.Get(exchange).onClick += OnExchange;
        UIEventListener.Get(RankClan).onClick += OnRankClan;
        UIEventListener.Get(RankPerson).onClick += OnRankPerson;
        UIEventListener.Get(check).onClick += OnCheck;
        UIEventListener.Get(start).onClick += OnStart;
        UIEventListener.Get(obtain).onClick += OnObtain;

        // Every slot shares one click handler, which finds the clicked slot by comparing
        // GameObjects.
        for (int i = 0; i < records.Length; i++)
        {
            UIEventListener.Get(records[i].clanObj).onClick += OnCheckClan;
        }
    }

    public override void OnShow()
    {
        base.OnShow();

        // true: draw the cached data and also request fresh data.
        UpdateCrafts(true);
    }

    protected void OnEnable()
    {
        SocietyManager.ChallengeInfoChanged += ChallengeInfoChanged;
    }

    protected void OnDisable()
    {
        SocietyManager.ChallengeInfoChanged -= ChallengeInfoChanged;
    }

    #endregion

    void ChallengeInfoChanged()
    {
        // false: this is the reply to a request, so only redraw.
        UpdateCrafts(false);
    }

    void UpdateCrafts(bool request)
    {
        var info = SocietyManager.ChallengeInfo;
        if (info != null)
        {
            var self = info.selfscore;
            mineScore.text = TextPool.Get(714, Formatter.ToMiriade(self.score, 10000, false));
            // Ranks of 0 or less show TextPool.NoRank inside the same message.
            clanRank.text = self.societyrank > 0 ? TextPool.Get(715, self.societyrank) : TextPool.Get(715, TextPool.NoRank);
            clanScore.text = TextPool.Get(716, Formatter.ToMiriade(self.societyscore, 10000, false));
            record.text = TextPool.Get(717, TextPool.Get(724, self.round));
            
            if (self.rank > 0) inclan.text = TextPool.Get(718, self.rank);
            else inclan.text = TextPool.Get(718, TextPool.NoRank);

            if (info.lastrank > 0) champion.text = TextPool.Get(719, info.lastrank);
            else champion.text = TextPool.Get(719, TextPool.NoRank);
            
            times.text = TextPool.Get(713, info.leftcount);

            int index = 0;
            // Fill slots in server order, then blank the rest, so slots left over from an earlier,
            // longer list are cleared.
            foreach (var top in info.topsocieties)
            {
                records[index].Set(top.name, top.id);
                ++index;
            }

            for (; index < records.Length; ++index)
            {
                // id 0 marks the slot as empty, and OnCheckClan ignores it.
                records[index].Set(string.Empty, 0);
            }
        }
        else
        {
            mineScore.text = TextPool.Get(714, string.Empty);
            clanRank.text = TextPool.Get(715, string.Empty);
            clanScore.text = TextPool.Get(716, string.Empty);
            record.text = TextPool.Get(717, string.Empty);
            inclan.text = TextPool.Get(718, string.Empty);
            champion.text = TextPool.Get(719, string.Empty);
            times.text = TextPool.Get(713, 0);
            // Without cached info, always request, even on the event-driven path.
            request = true;
        }

        if (request)
        {
            SocietyManager.RequestChallengeInfo();
        }
    }

    void OnExchange(UnityEngine.GameObject go)
    {
        ExchangeDialog.Load(ExchangeType.Endless);
        // Opens the exchange dialog first, then asks for the exchange data it will show.
        SocietyManager.RequestExchanged();
    }
    void OnRankClan(UnityEngine.GameObject go)
    {
        DialogMgr.Load("ClanCraftRanks", false);
    }
    void OnRankPerson(UnityEngine.GameObject go)
    {
        DialogMgr.Load("PersonalCraftRanks", false);
    }
    void OnCheck(UnityEngine.GameObject go)
    {
        HelpDialog.Help(HelpDialog.Type.ClanCraft);
    }
    void OnStart(UnityEngine.GameObject go)
    {
        // The level id is handed over through a static field, so it must be set before the choice
        // dialog loads.
        PVEChoiceDialog.levelid = CsGlobalConfig.instance.Configs.pveLevelIdEndless;
        DialogMgr.Load("ZhengbaChoise", false);
    }
    void OnObtain(UnityEngine.GameObject go)
    {
        GsServer.Instance.Send(new com.syvanex.society.CsGetReward());
    }
    void OnCheckClan(UnityEngine.GameObject go)
    {
        for (int i = 0;i < records.Length;++i)
        {
            // Only a slot holding a clan (id > 0) opens a clan view.
            if (go.Equals(records[i].clanObj) && records[i].clanid > 0)
            {
                ViewManager.ViewClan(records[i].clanid);
            }
        }
    }
}
