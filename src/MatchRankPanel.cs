/*
 * Pages through the league ranking at 20 teams per page. OnShow, the paging buttons, the
 * page-number modal and the champion button change curPage and call MatchManager.RequestPage.
 * Replies come back through the PageChanged event, which builds rank rows numbered from curPage *
 * 20 + 1 and renders them in a coroutine. A reply is accepted only when it matches curPage or when
 * MatchManager.SearchName is non-empty, and in that second case the reply's page index replaces
 * curPage. After rendering, the row with the searched name, or rank 1 when findTop is set, is
 * selected and the list is scrolled near the matching row.
 */
using UnityEngine;
using com.syvanex.society;
using System.Collections;
using System.Collections.Generic;

public class MatchRankPanel : MonoBehaviour
{
    const int NumPerPage = 20;

    public GameObject myteam;
    public GameObject champion;
    public GameObject search;
    public GameObject note;
    public GameObject checkInfo;

    public MatchRankMgr ranks;
    public UIImageButton prev;
    public UIImageButton next;
    public UILabel pageInfo;
    public GameObject pageObj;

    private int curPage;
    /// <summary>
    /// Set to true only through the champion button's RequestPage(true). Every other RequestPage
    /// call, OnDisable and OnSearch set it back to false.
    /// </summary>
    private bool findTop = false;

    public void Awake()
    {
        UIEventListener.Get(prev.gameObject).onClick += this.OnPrev;
        UIEventListener.Get(next.gameObject).onClick += this.OnNext;
        UIEventListener.Get(pageObj).onClick += this.OnPage;
        UIEventListener.Get(checkInfo).onClick += this.OnCheckInfo;
        UIEventListener.Get(myteam).onClick += this.OnMyTeam;
        UIEventListener.Get(champion).onClick += this.OnChampion;
        UIEventListener.Get(search).onClick += this.OnSearch;
        UIEventListener.Get(note).onClick += this.OnNote;
    }

    #region External interface

    //called when this panel is shown.
    public void OnShow()
    {
        curPage = 0;
        RequestPage();
    }

    #endregion

    #region Internal methods

    private void RequestPage(bool toTop = false)
    {
        // Buttons are refreshed before the reply arrives, using the PageTotal already known. For
        // example, prev turns off as soon as curPage reaches 0.
        UpdateTab();

        findTop = toTop;
        MatchManager.RequestPage(curPage);
    }

    private void OnCheckInfo(GameObject go)
    {
        if (ranks.selectedData != null)
        {
            MatchManager.ViewTeam(ranks.selectedData.teamid);
        }
    }

    private void UpdateTab()
    {
        prev.isEnabled = curPage > 0;
        // With PageTotal 5, next is enabled on pages 0 to 3. With PageTotal 0, both buttons stay
        // off and the label reads "1/0".
        next.isEnabled = MatchManager.PageTotal > 0 && curPage < (MatchManager.PageTotal - 1);
        pageInfo.text = string.Format("{0}/{1}", curPage + 1, MatchManager.PageTotal);
    }

    protected void OnEnable()
    {
        MatchManager.PageChanged += this.OnPageChanged;
    }

    protected void OnDisable()
    {
        findTop = false;
        MatchManager.PageChanged -= this.OnPageChanged;
    }

    private void OnPageChanged()
    {
        // "curPage == MatchManager.PageIndex" filters out unexpected data
        if (!string.IsNullOrEmpty(MatchManager.SearchName) || MatchManager.PageIndex == curPage)
        {
            curPage = MatchManager.PageIndex;
            UpdatePage();
        }
    }

    private void UpdatePage()
    {
        //update button states
        UpdateTab();

        LinkedList<LeagueChartSimpleInfo> page = MatchManager.Page;
        List<MatchRankItemData> datas = new List<MatchRankItemData>();
        // Ranks come from the row position, not from the reply. On curPage 2 the rows are numbered
        // 41, 42 and onward.
        int idx = curPage * NumPerPage + 1;
        foreach (var el in page)
        {
            datas.Add(ToRankItemData(idx++, el));
        }

        StartCoroutine(RenderTask(datas));
    }

    private static MatchRankItemData ToRankItemData(int idx, LeagueChartSimpleInfo info)
    {
        return new MatchRankItemData
        {
            rank = idx,
            teamid = info.id,
            captain = info.captain,
            name = info.name,
            score = info.point,
            streak = info.streak
        };
    }

    private IEnumerator RenderTask(List<MatchRankItemData> datas)
    {
        MatchRankItemData selected = null;
        // Counts the rows before the searched name. It stays 0 when there is no search.
        int index = 0;
        string teamName = MatchManager.SearchName;
        if (!string.IsNullOrEmpty(teamName))
        {
            foreach (var data in datas)
            {
                if (data.name.Equals(teamName))
                {
                    selected = data;
                    break;
                }
                ++index;
            }
        }
        else if (findTop)
        {
            foreach (var data in datas)
            {
                // Only the row numbered 1 has a rank below 2, and that row exists only on page 0,
                // which is the page the champion button requests.
                if (data.rank < 2)
                {
                    selected = data;
                    break;
                }
            }
        }

        //sync render datas
        ranks.SetDataSouce(datas);
        // Waits until the list has finished drawing, so the item to select and the scroll target
        // exist.
        yield return StartCoroutine(ranks.RenderTask());

        //select item
        if (selected != null)
        {
            ranks.SetSelectedItem(selected);
        }

        //reposition
        ranks.ScrollTo(Mathf.Clamp(index - 2, 0, 12));
    }

    private void OnPrev(GameObject go)
    {
        --curPage;
        RequestPage();
    }

    private void OnNext(GameObject go)
    {
        ++curPage;
        RequestPage();
    }

    private void OnPage(GameObject go)
    {
        InputModal modal = (InputModal)ModalMgr.Load("Input", false);
        if (modal != null)
        {
            modal.SetInput(TextPool.Get(663), TextPool.Get(664, MatchManager.PageTotal));
            modal.Confirm = OnPageConfim;
        }
    }

    private void OnPageConfim(string pages)
    {
        int numPage;
        // Accepts only a one-based page from 1 to PageTotal. Typing "3" sets curPage to 2, and
        // typing the current page sends no request.
        if (int.TryParse(pages, out numPage) && numPage > 0 && numPage <= MatchManager.PageTotal)
        {
            if (curPage != numPage - 1)
            {
                curPage = numPage - 1;
                RequestPage();
            }
        }
        else
        {
            Callboard.Show(665);
        }
    }

    private void OnMyTeam(GameObject go)
    {
        string name = MatchManager.TeamName;
        if (string.IsNullOrEmpty(name))
        {
            Callboard.Show(769);
        }
        else
        {
            MatchManager.GetPageByName(name);
        }
    }

    private void OnChampion(GameObject go)
    {
        curPage = 0;
        RequestPage(true);
    }

    private void OnSearch(GameObject go)
    {
        // Clearing the flag stops a pending champion request from selecting rank 1 in a later
        // reply.
        findTop = false;
        SearchClanModal.Show(SearchClanModal.Type.Match);
    }

    private void OnNote(GameObject go)
    {
        HelpDialog.Help(HelpDialog.Type.Match);
    }

    #endregion
}
