/*
 * Shows the clan ranking for the clan craft mode. A header holds the player's clan score and rank,
 * and below it sits a paged list of clans. Opening the dialog resets paging to page 1 and requests
 * server page 0. Each EndlessFactionInfoChanged reply rebuilds clanData and re-renders it, then
 * selects the clan whose name matches SocietyManager.ClanName. PageControl counts pages from 1 and
 * the server counts from 0, so every request subtracts one and every reply adds one. Disabling the
 * dialog clears the search state and removes the handler.
 */
using System.Collections.Generic;
using System;


using System.Collections;
using System.Globalization;

public class ClanCraftRankDialog : Dialog
{
    public UnityEngine.GameObject close;
    public UnityEngine.GameObject myClan;
    public UnityEngine.GameObject search;

    public UILabel clanScore;
    public UILabel clanRank;
    public ClanCraftRank_ClanMgr clans;
    public PageControl pageControl;

    protected readonly List<ClanCraftRank_ClanItemData> clanData = new List<ClanCraftRank_ClanItemData>();
    

    #region unity callbacks

	public override void Awake ()
    {
        UIEventListener.Get(close).onClick += OnClosed;
        UIEventListener.Get(myClan).onClick += OnMyClan;
        UIEventListener.Get(search).onClick += OnSearch;

        // Placeholder range (page 1 of 100) until the first reply supplies the real total.
        pageControl.Set(1, 1, 100);
        pageControl.ValueChanged = OnPageChanged;
        pageControl.PageClicked = OnPageClicked;
	}

    public override void OnEnable()
    {
        base.OnEnable();
        SocietyManager.EndlessFactionInfoChanged += UpdateFactionRank;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Clearing the search here means a later opening starts with no clan selected.
        SocietyManager.ClearEndlessSearch();
        SocietyManager.EndlessFactionInfoChanged -= UpdateFactionRank;
    }

    #endregion

    public void OnShowDialog()
    {
        var info = SocietyManager.ChallengeInfo;
        if (info != null)
        {
            clanScore.text = TextPool.Get(721, Formatter.ToMiriade(info.selfscore.societyscore, 10000, false));
            // A society rank of 0 or less is shown as TextPool.NoRank.
            clanRank.text = info.selfscore.societyrank > 0 ? info.selfscore.societyrank.ToString(CultureInfo.InvariantCulture) : TextPool.NoRank;
        }
        else
        {
            clanScore.text = TextPool.Get(721, string.Empty);
            clanRank.text = string.Empty;
        }

        pageControl.Set(1);
        SocietyManager.RequestFactionRank(0);
    }

    void UpdateFactionRank()
    {
        var clans = SocietyManager.EndlessFactionRank;
        if (clans != null)
        {
            // Convert the 0-based server page to the control's 1-based value and apply the real
            // page count.
            pageControl.Set(clans.page + 1,1,clans.totalpage);

            clanData.Clear();
            // Ranks continue across pages at 10 per page; e.g. page 1 starts at 11.
            int star = 1 + 10 * clans.page;
            foreach (var clan in clans.factions)
            {
                clanData.Add(new ClanCraftRank_ClanItemData()
                {
                    rank = star++,
                    id = clan.societyid,
                    name = clan.societyname,
                    captain = clan.leadername,
                    score = clan.score
                });
            }

            StartCoroutine(RenderRanks());
        }
    }

    void OnClosed(UnityEngine.GameObject go)
    {
        DialogMgr.Hide(this, false);
    }

    void OnMyClan(UnityEngine.GameObject go)
    {
        SocietyManager.GetSelfClanPage();
    }

    void OnSearch(UnityEngine.GameObject go)
    {
        SearchClanModal.Show(SearchClanModal.Type.Craft);
    }

    /// <summary>
    /// Converts the control's 1-based page to the server's 0-based index.
    /// </summary>
    void OnPageChanged(int val)
    {
        SocietyManager.RequestFactionRank(val-1);
    }

    void OnPageClicked()
    {
        var clans = SocietyManager.EndlessFactionRank;
        if (clans != null)
        {
            var input = ModalMgr.Load("Input", false) as InputModal;
            if (input != null)
            {
                input.SetInput(TextPool.Get(663), TextPool.Get(664, clans.totalpage));
                input.Confirm = OnPageConfim;
            }
        }
    }

    void OnPageConfim(string pages)
    {
        int num;
        // Only an integer from 1 to the current totalpage is accepted; anything else shows message
        // 665.
        if (int.TryParse(pages, out num) && num > 0 && num <= SocietyManager.EndlessFactionRank.totalpage)
        {
            // No request is sent when the typed page is already the current one.
            if (pageControl.val != num)
            {
                pageControl.Set(num);
                SocietyManager.RequestFactionRank(num - 1);
            }
        }
        else
        {
            Callboard.Show(665);
        }
    }

    IEnumerator RenderRanks()
    {
        // Reset clears the previous page's items before the new data is bound.
        clans.Reset(true);
        clans.SetDataSouce(clanData);
        yield return StartCoroutine(clans.RenderTask());

        // After rendering, select the first clan whose name equals the searched clan name, if a
        // search is active.
        if (!string.IsNullOrEmpty(SocietyManager.ClanName))
        {
            for (int i = 0; i < clanData.Count; ++i)
            {
                if (clanData[i].name.Equals(SocietyManager.ClanName))
                {
                    clans.SetSelectedItem(clanData[i]);
                    break;
                }                
            }
        }
    }
}
