/*
 * Paged clan-ranking tab. curPage is zero-based and is changed by the prev, next and page-input
 * buttons, each ending in RequestPage, which updates the pager and asks SocietyManager for that
 * page. The reply comes back through ClanPageChanged. OnPageChanged accepts it when it matches
 * curPage or when a search name is set, and UpdatePage then numbers the rows. RenderTask fills the
 * list, selects a searched clan and scrolls to it. Join and check act on the selected row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using com.syvanex.society;
using UnityEngine;

/// <summary>
/// 家族排行
/// </summary>
public class ClanRanks : ClanPanel
{
    /// <summary>
    /// Rows per page, also used for absolute ranks: page index 2 starts at rank 41.
    /// </summary>
    public const int ClanPerPage = 20;          //家族排行，每页显示的数量

    public GameObject Rank;        //排名

    public GameObject Name;       //名称

    public GameObject Level;      //等级

    public GameObject Captain;     //族长

    public GameObject Capacity;    //家族人数

    public GameObject Activity;    //家族活跃度

    public UIImageButton prev;    //上一页按钮

    public UIImageButton next;    //下一页按钮

    public UILabel pageInfo;        //页码信息

    public GameObject pageObj;      //页码

    public GameObject myClan;      //本家族

    public GameObject search;      //搜索

    public GameObject create;      //创建

    public GameObject apply;       //查看面板

    public GameObject check;       //查看按钮

    public UILabel clanName;       //工会名称

    public UILabel clanRank;       //工会排名

    public UILabel clanActivity;   //工会活跃度

    public UILabel myActivity;     //自己的活跃度

    public ClanRankList rankList;   //排行列表

    private int curPage;            //当前页数 

    public void Awake()
    {
        UIEventListener.Get(Name).onClick += OnName;
        UIEventListener.Get(Level).onClick += OnLevel;
        UIEventListener.Get(Captain).onClick += OnCaptain;
        UIEventListener.Get(Capacity).onClick += OnCapacity;
        UIEventListener.Get(Activity).onClick += OnActivity;
        UIEventListener.Get(prev.gameObject).onClick += OnPrev;
        UIEventListener.Get(next.gameObject).onClick += OnNext;
        UIEventListener.Get(pageObj).onClick += OnPage;
        UIEventListener.Get(myClan).onClick += OnMyClan;
        UIEventListener.Get(search).onClick += OnSearch;
        UIEventListener.Get(create).onClick += OnCreate;
        UIEventListener.Get(apply).onClick += OnApply;
        UIEventListener.Get(check).onClick += OnCheck;
    }

    public override void OnShow()
    {
        // OnShow always starts from the first page and refreshes the own-clan strip first.
        UpdateMyInfo();

        OnReset();
        RequestPage();
        SocietyManager.ClanPageChanged += OnPageChanged;
    }

    public override void OnReset()
    {
        curPage = 0;
    }

    /// <summary>
    /// Membership is checked on every enable: members see the my-clan button, others the create
    /// button.
    /// </summary>
    public void OnEnable()
    {
        bool hasClan = SocietyManager.HasJoin();
        myClan.SetActive(hasClan);
        create.SetActive(!hasClan);
    }

    public void OnDisable()
    {
        SocietyManager.ClanPageChanged -= OnPageChanged;
    }

    private void OnPageChanged()
    {
        // With a search name set, the reply may be on any page, so curPage adopts its index;
        // otherwise replies for a page other than curPage are ignored.
        if (!string.IsNullOrEmpty(SocietyManager.SearchClanName) || SocietyManager.ClanPageIndex == curPage)
        {
            curPage = SocietyManager.ClanPageIndex;
            UpdatePage();
        }
    }

    /** 更新自己的信息(玩家参与的家族) **/
    private void UpdateMyInfo()
    {
        ScSocietyInfo info = SocietyManager.SocietyInfo;
        if (info != null)
        {
            clanName.text = info.name;
            clanActivity.text = info.score.ToString(CultureInfo.InvariantCulture);
            clanRank.text = SocietyManager.SelfSocietyInfo.rankinsociety.ToString(CultureInfo.InvariantCulture);
            myActivity.text = SocietyManager.SelfSocietyInfo.contripoint.ToString(CultureInfo.InvariantCulture);
        }
        else
        {
            // Without clan info, all four strip labels are emptied.
            myActivity.text = clanRank.text = clanActivity.text = clanName.text = string.Empty;
        }
    }

    /** 名称 **/
    private static void OnName(GameObject go)
    {

    }

    /** 等级 **/
    private static void OnLevel(GameObject go)
    {

    }
    /** 族长 **/
    private static void OnCaptain(GameObject go)
    {

    }
    /** 人数 **/
    private static void OnCapacity(GameObject go)
    {

    }
    /** 活跃度 **/
    private static void OnActivity(GameObject go)
    {
    }
    /** 翻页 **/
    private void OnPrev(GameObject go)
    {
        // No bound check here; UpdateTab disables prev on page 0 and next on the last page.
        curPage--;
        RequestPage();
    }
    /** 翻页 **/
    private void OnNext(GameObject go)
    {
        curPage++;
        RequestPage();
    }
    /** 输入页码 **/
    private void OnPage(GameObject go)
    {
        InputModal iput = (InputModal)ModalMgr.Load("Input");
        if (iput != null)
        {
            // The prompt includes the total page count.
            iput.SetInput(TextPool.Get(663), TextPool.Get(664, SocietyManager.ClanPageTotal));
            iput.Confirm = OnPageConfim;
        }
    }
    /// <summary>
    /// 翻页响应
    /// </summary>
    /// <param name="pages"></param>
    private void OnPageConfim(string pages)
    {
        int page;
        // Input is 1-based: with 5 pages, "3" sets curPage to 2 and requests it, entering the
        // current page requests nothing, and "0", "6" or non-numeric text shows notice 665.
        if (int.TryParse(pages, out page) && page > 0 && page <= SocietyManager.ClanPageTotal)
        {
            if (curPage != page - 1)
            {
                curPage = page - 1;
                RequestPage();
            }
        }
        else
        {
            Callboard.Show(665);
        }
    }

    /// <summary>
    /// 定位到自己所在的家族
    /// </summary>
    /// <param name="go"></param>
    private static void OnMyClan(GameObject go)
    {
        if (SocietyManager.SocietyInfo == null)
        {
            Callboard.Show(459);
            return;
        }
        // Asks SocietyManager for the page holding the player's own clan, looked up by its name.
        SocietyManager.GetSocietyPage(SocietyManager.SocietyInfo.name);
    }
    /// <summary>
    /// 搜索
    /// </summary>
    /// <param name="go"></param>
    private static void OnSearch(GameObject go)
    {
        SearchClanModal.Show(SearchClanModal.Type.Rank);
    }
    /// <summary>
    /// 创建
    /// </summary>
    /// <param name="go"></param>
    private static void OnCreate(GameObject go)
    {
        // Does nothing for clan members; for others the CreateClan unlock check must pass before
        // the creator opens.
        if (SocietyManager.SocietyInfo != null) return;
        if (Deblocker.CheckOpen("CreateClan", true))
        {
            GuildCreator.type = GuildCreator.Type.Create;
            DialogMgr.Load("GuildCreator");
        }

    }
    /// <summary>
    /// 加入申请
    /// </summary>
    /// <param name="go"></param>
    private void OnApply(GameObject go)
    {
        // Players already in a clan get notice 598; otherwise the selected row's clan is joined,
        // and with no selection nothing happens.
        if (SocietyManager.SocietyInfo != null)
        {
            Callboard.Show(598);
            return;
        }

        if (rankList.selectedItem != null)
        {
            SocietyManager.Join(rankList.selectedItem.data.info.id);
        }
    }
    /// <summary>
    /// 查看详情
    /// </summary>
    /// <param name="go"></param>
    private void OnCheck(GameObject go)
    {
        if (rankList.selectedItem != null)
        {
            ViewManager.ViewClan(rankList.selectedItem.data.info.id);
        }
    }

    /// <summary>
    /// 请求获取某一页数据
    /// </summary>
    private void RequestPage()
    {
        // The pager is updated right away with the old page total; UpdatePage updates it again
        // once the reply arrives.
        UpdateTab();
        SocietyManager.RequestPageClan(curPage);
    }

    /// <summary>
    /// 更新页码控件
    /// </summary>
    private void UpdateTab()
    {
        // Example with 5 pages on curPage 4: prev is enabled, next is disabled, and the text reads
        // "5/5".
        prev.isEnabled = curPage > 0;
        next.isEnabled = SocietyManager.ClanPageTotal > 1 && curPage < SocietyManager.ClanPageTotal - 1;
        pageInfo.text = string.Format("{0}/{1}", curPage + 1, SocietyManager.ClanPageTotal);
    }

    /// <summary>
    /// 更新家族信息页面
    /// </summary>
    private void UpdatePage()
    {
        UpdateTab();

        LinkedList<SocietyBriefInfo> clanList = SocietyManager.ClanPage;
        List<ClanRankListData> datas = new List<ClanRankListData>();
        // Numbering continues across pages: curPage 1 gives ranks 21 to 40.
        int rank = curPage * ClanPerPage + 1;
        foreach (SocietyBriefInfo clan in clanList)
        {
            datas.Add(new ClanRankListData { info = clan, rank = rank });
            rank++;
        }

        StartCoroutine(RenderTask(datas));
    }

    private IEnumerator RenderTask(List<ClanRankListData> clans)
    {
        ClanRankListData selected = null;

        // index counts the rows before the match; without a match it ends at the row count, and
        // without a search it stays 0.
        int index = 0;
        string ClanName = SocietyManager.SearchClanName;
        if (!string.IsNullOrEmpty(ClanName))
        {
            foreach (ClanRankListData clan in clans)
            {
                if (clan.info.name.Equals(ClanName))
                {
                    selected = clan;
                    break;
                }
                index++;
            }
        }

        rankList.SetDataSouce(clans);

        // Selection waits until the list's own render coroutine has finished.
        yield return StartCoroutine(rankList.RenderTask());

        if (selected != null)
        {
            rankList.SetSelectedItem(selected);
        }

        // Scrolls two rows above the match, clamped to 0..12: a match at row 7 scrolls to 5, rows
        // 0 and 1 scroll to 0, and no match among 20 rows scrolls to 12.
        rankList.ScrollTo(Mathf.Clamp(index - 2, 0, 12));
    }
}
