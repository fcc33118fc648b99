/*
 * Shows the personal ranking for the clan craft mode. A header holds the player's own score, round
 * and rank, and below it sits a paged list of ranked players. Opening the dialog resets paging to
 * page 1 and requests server page 0. Each EndlessRoleInfoChanged reply rebuilds personData and
 * re-renders it, then selects the entry that matches a searched role name or id. PageControl
 * counts pages from 1 and the server counts from 0, so every request subtracts one and every reply
 * adds one. Disabling the dialog clears the search state and removes the handler.
 */
using System.Collections.Generic;
using System;


using System.Collections;
using System.Globalization;

public class ClanCraftPersonDialog : Dialog
{
    public UnityEngine.GameObject close;
    public UnityEngine.GameObject myRank;
    public UnityEngine.GameObject search;

    public UILabel personScore;
    public UILabel personRound;
    public UILabel personRank;
    public ClanCraftRank_PersonMgr persons;
    public PageControl pageControl;

    /// <summary>
    /// Reused buffer for the current page's rows; each reply clears and refills it before it is
    /// rendered.
    /// </summary>
    protected readonly List<ClanCraftRank_PersonItemData> personData = new List<ClanCraftRank_PersonItemData>();
    
    #region unity callbacks

	public override void Awake ()
    {
        UIEventListener.Get(close).onClick += OnClosed;
        UIEventListener.Get(myRank).onClick += OnMyRank;
        UIEventListener.Get(search).onClick += OnSearch;
        
        // Placeholder range (page 1 of 100) until the first reply supplies the real total.
        pageControl.Set(1,1,100);
        pageControl.ValueChanged = OnPageChanged;
        pageControl.PageClicked = OnPageClicked;
	}

    public override void OnEnable()
    {
        base.OnEnable();
        SocietyManager.EndlessRoleInfoChanged += UpdatePersonRank;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Clearing the search here means a later opening starts with no row selected.
        SocietyManager.ClearEndlessSearch();
        SocietyManager.EndlessRoleInfoChanged -= UpdatePersonRank;
    }

    #endregion

    public void OnShowDialog()
    {
        var info = SocietyManager.ChallengeInfo;
        if (info != null)
        {
            var score = info.selfscore;
            personScore.text = TextPool.Get(721, Formatter.ToMiriade(score.score, 10000, false));
            personRound.text = TextPool.Get(724, score.round);
            // A rank of 0 or less means unranked and shows TextPool.NoRank.
            personRank.text = score.rank > 0 ? score.rank.ToString(CultureInfo.InvariantCulture) : TextPool.NoRank;
        }
        else
        {
            personScore.text = TextPool.Get(721, string.Empty);
            personRound.text = TextPool.Get(724, string.Empty);
            personRank.text = string.Empty;
        }

        // Reset the control to the first page to match the page 0 request below.
        pageControl.Set(1);
        SocietyManager.RequestRoleRank(0);
    }

    void UpdatePersonRank()
    {
        var persons = SocietyManager.EndlessRoleRank;
        if (persons != null)
        {
            // Convert the server's 0-based page back to the control's 1-based value and apply the
            // real page count.
            pageControl.Set(persons.page+1,1,persons.totalpage);

            // Rank numbers continue across pages at 10 per page; e.g. page 2 starts at 1 + 20 = 21
            // and runs 21, 22, …
            int star = 1 + 10 * persons.page;
            personData.Clear();
            foreach (var person in persons.roles)
            {
                personData.Add(new ClanCraftRank_PersonItemData()
                {
                    rank = star++,
                    id = person.roleid,
                    name = person.rolename,
                    wave = person.round,
                    score = person.score
                });
            }

            StartCoroutine(RenderRanks());
        }
    }

    void OnClosed(UnityEngine.GameObject go)
    {
        DialogMgr.Hide(this, false);
    }

    void OnMyRank(UnityEngine.GameObject go)
    {
        SocietyManager.GetSelfRolePage();
    }

    void OnSearch(UnityEngine.GameObject go)
    {
        SearchPersonModal.Show(SearchPersonModal.Type.Craft);
    }

    /// <summary>
    /// The control reports 1-based pages; the server expects 0-based ones.
    /// </summary>
    void OnPageChanged(int val)
    {
        SocietyManager.RequestRoleRank(val - 1);
    }

    /// <summary>
    /// Opens a text input for jumping to a page, but only once a rank page has been received,
    /// because the prompt shows its total.
    /// </summary>
    void OnPageClicked()
    {
        var persons = SocietyManager.EndlessRoleRank;
        if (persons != null)
        {
            var input = ModalMgr.Load("Input", false) as InputModal;
            if (input != null)
            {
                input.SetInput(TextPool.Get(663), TextPool.Get(664, persons.totalpage));
                input.Confirm = OnPageConfim;
            }
        }
    }

    void OnPageConfim(string pages)
    {
        int num;
        // Accept only an integer from 1 to totalpage; e.g. with 5 pages, "0", "6" and "abc" all
        // show message 665.
        if (int.TryParse(pages, out num) && num > 0 && num <= SocietyManager.EndlessRoleRank.totalpage)
        {
            // Skip the request when the typed page is already shown.
            if (pageControl.val != num)
            {
                pageControl.Set(num);
                SocietyManager.RequestRoleRank(num - 1);
            }
        }
        else
        {
            Callboard.Show(665);
        }
    }

    IEnumerator RenderRanks()
    {
        // The list is reset before new data goes in, so no rows from the previous page remain.
        persons.Reset(true);
        persons.SetDataSouce(personData);
        yield return StartCoroutine(persons.RenderTask());

        // Once rendering has finished, highlight the searched player: a non-empty RoleName is
        // matched first, and a non-zero RoleId is matched only if no name is set.
        if (!string.IsNullOrEmpty(SocietyManager.RoleName))
        {
            for (int i = 0; i < personData.Count; ++i)
            {
                if (personData[i].name.Equals(SocietyManager.RoleName))
                {
                    persons.SetSelectedItem(personData[i]);
                    break;
                }
            }
        }
        else if (SocietyManager.RoleId != 0)
        {
            for (int i = 0; i < personData.Count; ++i)
            {
                if (personData[i].id == SocietyManager.RoleId)
                {
                    persons.SetSelectedItem(personData[i]);
                    break;
                }
            }
        }
    }
}
