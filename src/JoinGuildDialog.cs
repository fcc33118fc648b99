/*
 * Browses the server's guild list a page at a time, searches by name and sends a join request for
 * the selected guild. While enabled, it listens for onPageChanged; each new page is rendered into
 * the list. The previous and next buttons request neighbouring pages. When the page contains the
 * guild whose name matches SocietyManager.SearchClanName, that guild is selected and scrolled into
 * view.
 */
using System;
using System.Collections;
using com.syvanex.data;
using UnityEngine;
using com.syvanex.society;
using System.Collections.Generic;

public class JoinGuildDialog : RenderableDialog
{
    private GuildListMgr list;

    public UIButton prevPageBtn;
    public UIButton nextPageBtn;
    public UILabel pageInfo;

    public UIInput clanName;

    public GameObject search;

    private int pageIndex;
    private int totalPage;

    public override void Awake()
    {
        base.Awake();
        list = GetComponentInChildren<GuildListMgr>();
        UIEventListener.Get(prevPageBtn.gameObject).onClick += onLastPage;
        UIEventListener.Get(nextPageBtn.gameObject).onClick += onNextPage;
        UIEventListener.Get(search.gameObject).onClick += OnSearch;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SocietyManager.onPageChanged += render;
        // Every opening starts from page 0. The result arrives through onPageChanged, which was
        // subscribed just before.
        SocietyManager.SocietyList(pageIndex = 0);

        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
            (ThirdPartyDelegate.Instance as AndroidDelegate).OnLeaveMainUI();
        }
    }

    private void render()
    {
        // Skips rendering until a page has arrived.
        if (SocietyManager.SocietyPage == null)
        {
            return;
        }

        StartCoroutine(Render());
    }

    protected override IEnumerator RenderTask()
    {
        LinkedList<SocietyBriefInfo> societylist = SocietyManager.SocietyPage.societylist;
        SocietyBriefInfo selected = null;
        int index = 0;

        string ClanName = SocietyManager.SearchClanName;
        if (!string.IsNullOrEmpty(ClanName))
        {
            // index counts the entries before the match. If the name is not found, index ends at
            // the page's entry count.
            foreach (SocietyBriefInfo soc in societylist)
            {
                if (soc.name.Equals(ClanName))
                {
                    selected = soc;
                    break;
                }

                index++;
            }
        }

        list.SetDataSouce(SocietyManager.SocietyPage.societylist);

        yield return StartCoroutine(list.RenderTask());

        if (selected != null)
        {
            list.SetSelectedItem(selected);
        }

        // Scrolls one row above the match, kept within 0 to 17. For example, a match at index 5
        // scrolls to 4, and a page with no search scrolls to 0.
        list.ScrollTo(Mathf.Clamp(index - 1, 0, 17));

        // Paging state is taken from the server's page rather than from the request.
        pageIndex = SocietyManager.SocietyPage.pageindex;
        totalPage = SocietyManager.SocietyPage.totalpage;
        if (prevPageBtn != null)
        {
            prevPageBtn.isEnabled = (pageIndex > 0);
        }
        if (nextPageBtn != null)
        {
            // For example, pageIndex 0 of totalPage 3 enables only next and shows "1/3".
            nextPageBtn.isEnabled = pageIndex + 1 < totalPage;
        }
        if (pageInfo != null)
        {
            pageInfo.text = string.Format("{0}/{1}", pageIndex + 1, totalPage);
        }
    }

    private void onLastPage(GameObject go)
    { 
        // No request is sent while the list is still refreshing, so clicks during a render are
        // ignored.
        if(pageIndex > 0 && !list.refreshing)
        {
            SocietyManager.SocietyList(pageIndex - 1);
        }
    }

    private void onNextPage(GameObject go)
    { 
        if(pageIndex <= totalPage && !list.refreshing)
        {
            SocietyManager.SocietyList(pageIndex + 1);
        }
    }

    void onJoin()
    {
        if (list.selectedItem != null)
        {
            SocietyManager.Join(list.selectedItem.data.id);
        }
        else
        {
            // With no selection, message 549 is shown instead of a request.
            Callboard.Show(549);
        }
    }

    private void OnSearch(GameObject go)
    {
        if (string.IsNullOrEmpty(clanName.text))
        {
            // An empty search shows the input's default text as the message.
            Callboard.Show(clanName.defaultText);
            return;
        }
        SocietyManager.GetSocietyPage(clanName.text);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        SocietyManager.onPageChanged -= render;
        if (clanName != null)
        {
            // The search text is cleared so the next opening starts with an empty field.
            clanName.text = string.Empty;
        }

        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
            (ThirdPartyDelegate.Instance as AndroidDelegate).OnStartMainUI();
        }
    }
}
