/*
 * Fetches the society list one page at a time and shows it with previous/next buttons and a
 * "page/total" label. Enabling the dialog subscribes render to SocietyManager.onPageChanged and
 * requests page 0. Each reply re-renders the list and copies the server's page index and total
 * back into the local fields. The paging buttons request a neighbouring page and do nothing while
 * the list is still refreshing. The next render then updates the buttons and the label.
 */
using System.Collections;

public class CheckGuildListDlg : RenderableDialog
{
    GuildListMgr list;

    public UnityEngine.GameObject close;
    public UIButton prevPageBtn,nextPageBtn;
    public UILabel pageInfo;

    int pageIndex;
    int totalPage;

    #region unity callbacks

    public override void Awake()
    {
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(prevPageBtn.gameObject).onClick += OnLastPage;
        UIEventListener.Get(nextPageBtn.gameObject).onClick += OnNextPage;
        list = GetComponentInChildren<GuildListMgr>();
    }


    public override void OnEnable()
    {
        base.OnEnable();

        // Subscribe before sending the request so the reply to the request below reaches render.
        SocietyManager.onPageChanged += render;
        SocietyManager.SocietyList(pageIndex = 0);
    }

    void render()
    {
        // Ignore page notifications that arrive before any page data exists.
        if (SocietyManager.SocietyPage == null) return;
        StartCoroutine(Render());
    }

    protected override IEnumerator RenderTask()
    {
        list.SetDataSouce(SocietyManager.SocietyPage.societylist);

        yield return StartCoroutine(list.RenderTask());

        list.ScrollTo(0);

        // The page index comes from the reply, not from the button, so pageIndex always matches
        // the page shown.
        pageIndex = SocietyManager.SocietyPage.pageindex;
        totalPage = SocietyManager.SocietyPage.totalpage;

        if (prevPageBtn != null)
        {
            // The index is 0-based, so the label shows index + 1; e.g. index 0 of 3 pages shows
            // "1/3" with prev disabled and next enabled.
            prevPageBtn.isEnabled = pageIndex > 0;
        }

        if (nextPageBtn != null)
        {
            nextPageBtn.isEnabled = pageIndex + 1 < totalPage;
        }

        if (pageInfo != null)
        {
            pageInfo.text = string.Format("{0}/{1}", pageIndex + 1, totalPage);
        }
    }

    void OnClose(UnityEngine.GameObject go)
    {
        DialogMgr.Hide(this, false);
    }

    void OnLastPage(UnityEngine.GameObject go)
    {
        if (pageIndex > 0 && !list.refreshing)
        {
            SocietyManager.SocietyList(pageIndex - 1);
        }
    }
    void OnNextPage(UnityEngine.GameObject go)
    {
        if (pageIndex <= totalPage && !list.refreshing)
        {
            SocietyManager.SocietyList(pageIndex + 1);
        }
    }
    public override void OnDisable()
    {
        base.OnDisable();
        // Unsubscribe so a hidden dialog does not keep rendering later replies.
        SocietyManager.onPageChanged -= render;
    }

    #endregion
    
}
