/*
 * Shows champion-cup ranking charts: a list of boards and a paged ranking of players for the
 * chosen board. Choosing a board or a page calls CoffeeSportMgr.RequestRank. The reply comes back
 * through ChartListChanged, which rebuilds the ranking rows and renders them again. The My Rank
 * button asks for the page that holds the user and sets showMe, so that page then selects the
 * user's row. OnShowDialog fills the cup counts and starts the board render; OnDisable drops the
 * selection and the cached chart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.io;
using com.syvanex.data;
using com.syvanex.fight;

public class CCChartDialog : CloseDialog, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
    public const int MarshalId = 23;

    public CCChartBoardMgr boards;
    public RankingListMgr ranking;
    public PageControl pageControl;

    public UILabel cc;
    public UILabel ec;
    public GameObject help;
    public GameObject check;
    public GameObject myRank;

    /// <summary>
    /// selectedData is not cleared in OnDisable, so reopening the dialog returns to the last chosen
    /// board.
    /// </summary>
    BaseListItem<CCBoard> selectedItem;
    CCBoard selectedData;

    /// <summary>
    /// Static, so the filtered board list is built once from GameData and shared by every instance
    /// of the dialog.
    /// </summary>
    static List<CCBoard> boardDatas;

    readonly List<Ranking> rankdata = new List<Ranking>();

    Ranking rankSelected;

    bool showMe;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(help).onClick += OnHelp;
        UIEventListener.Get(check).onClick += OnCheck;
        UIEventListener.Get(myRank).onClick += OnMyRank;
        
        boards.autoSelectFirst = false;
        boards.skipAnim = true;
        boards.onItemSelected += OnBoardSelected;

        ranking.onItemSelected += OnRankSelected;

        // Starts at page 1 until the first chart list arrives and UpdataChartList sets the real
        // page count.
        pageControl.Set(1, 1, 100);
        pageControl.ValueChanged = OnPageChanged;
        pageControl.PageClicked = OnPageClicked;
    }

    public void OnShowDialog()
    {
        ScRoleChampionCupInfo cupInfo = CoffeeSportMgr.RoleChampionCups;
        if(cupInfo != null)
        {
            cc.text = Util.GetString(cupInfo.cupnum, 1);
            ec.text = Util.GetString(cupInfo.cupnum, 2);
        }

        StartCoroutine(RenderTask());
    }

    public override void OnEnable()
    {
        base.OnEnable();
        CoffeeSportMgr.ChartListChanged += UpdataChartList;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        selectedItem = null;
        rankSelected = null;
        showMe = false;

        // Dropping the cached chart makes totalpage fall back to 1 until the next chart list
        // arrives.
        CoffeeSportMgr.ChartList = null;
        CoffeeSportMgr.ChartListChanged -= UpdataChartList;
    }

    void OnHelp(GameObject go)
    {
        HelpDialog.Help(HelpDialog.Type.ChampionCup);
    }

    void OnCheck(GameObject go)
    {
        if(rankSelected != null)
        {
            ViewManager.View(rankSelected.roleid);
        }
    }

    void OnMyRank(GameObject go)
    {
        if(selectedData != null)
        {
            showMe = true;
            // Asks by user name instead of page index. The reply arrives as an ordinary chart
            // list, and RenderRanks uses showMe to select the user's row.
            CoffeeSportMgr.RequestRank(selectedData.type, UserManager.UserName);
        }
    }

    void OnRankSelected(BaseListItem<Ranking> baseItem)
    {
        rankSelected = baseItem.data;
    }

    IEnumerator RenderTask()
    {
        // Only boards whose visible value is above zero are kept.
        if(boardDatas == null)
        {
            boardDatas = new List<CCBoard>();
            foreach(CCBoard board in GameData.instance.CCBoards)
            {
                if(board.visible > 0)
                    boardDatas.Add(board);
            }
        }
       
        boards.SetDataSouce(boardDatas);
        yield return StartCoroutine(boards.RenderTask());

        // On the first open the first visible board becomes the default; later opens reuse the
        // board kept in selectedData.
        if(selectedData == null)
            selectedData = boardDatas[0];

        boards.SetSelectedItem(selectedData);
    }

    /// <summary>
    /// Unmarks the previous entry, marks the new one, then asks for page 1 of the new board. On the
    /// first selection selectedItem is null, and Select ignores it because the cast gives null.
    /// </summary>
    void OnBoardSelected(BaseListItem<CCBoard> baseItem)
    {
        Select(selectedItem, false);

        selectedData = baseItem.data;
        selectedItem = baseItem;

        Select(selectedItem, true);

        OnPageChanged(1);
    }

    void OnPageChanged(int val)
    {
        if(selectedData != null)
        {
            showMe = false;
            // The control counts pages from 1 and the request from 0, so page 3 asks for index 2.
            CoffeeSportMgr.RequestRank(selectedData.type, val - 1);
        }
    }

    void OnPageClicked()
    {
        if(selectedData != null)
        {
            InputModal input = (InputModal)ModalMgr.Load("Input", false);
            if(input != null)
            {
                input.SetInput(TextPool.Get(663), TextPool.Get(664, totalpage));
                input.Confirm = OnPageConfim;
            }
        }
    }

    /// <summary>
    /// Falls back to 1 while no chart list is cached.
    /// </summary>
    int totalpage
    {
        get
        {
            return CoffeeSportMgr.ChartList != null ? CoffeeSportMgr.ChartList.totalpage : 1;
        }
    }

    void OnPageConfim(string pages)
    {
        int number = 0;
        // Accepts only whole numbers from 1 to totalpage. With 5 pages, "3" asks for index 2,
        // while "0", "6" or "abc" shows the Callboard message. Entering the page already shown
        // does nothing.
        if(int.TryParse(pages, out number) && number > 0 && number <= totalpage)
        {
            if(pageControl.val != number)
            {
                pageControl.Set(number);
                showMe = false;
                // This request passes the board type, as the other requests do.
                CoffeeSportMgr.RequestRank(selectedData.type, number - 1);
            }
        }
        else
        {
            Callboard.Show(665);
            return;
        }
    }

    static void Select(BaseListItem<CCBoard> item, bool selected)
    {
        CCChartBoardItem cs = item as CCChartBoardItem;
        if(cs != null)
            cs.SetSelected(selected);
    }

    void UpdataChartList()
    {
        ScChampionCupChartList chartList = CoffeeSportMgr.ChartList;

        if(chartList != null)
        {
            // The chart's pageindex counts from 0, so pageindex 2 shows as page 3.
            pageControl.Set(chartList.pageindex + 1, 1, chartList.totalpage);

            rankdata.Clear();

            // Numbering assumes 20 rows per page, so pageindex 2 starts at rank 41.
            int rank = 1 + 20 * chartList.pageindex;
            foreach(ChampionCupChartSimpleInfo info in chartList.cclist)
            {
                rankdata.Add(new Ranking{
                    rank = rank++,
                    name = info.name,
                    score = info.championcupnum.ToString(),
                    roleid = info.id,
                    isMe = UserManager.isOwner(info.id)
                });
            }

            StartCoroutine(RenderRanks());
        }
    }

    /// <summary>
    /// Builds the new page first and only then, for a My Rank request, selects the first row
    /// flagged as the user.
    /// </summary>
    IEnumerator RenderRanks()
    {
        ranking.Reset();
        ranking.SetDataSouce(rankdata);
        yield return StartCoroutine(ranking.RenderTask());

        if(showMe)
        {
            for(int i = 0; i < rankdata.Count; i++)
            {
                if(rankdata[i].isMe)
                {
                    ranking.SetSelectedItem(rankdata[i]);
                    break;
                }
            }
        }
    }

    #region IMarshalableBehavior implementation
    /// <summary>
    /// Slot 0 holds the board list's GameObject, which unmarshal turns back into a CCChartBoardMgr;
    /// the inherited close reference goes in slot 8.
    /// </summary>
    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder loader = GetComponent<ResourceHolder>();
        if(loader == null)
            loader = gameObject.AddComponent<ResourceHolder>();

        loader.holdedResource = new UnityEngine.Object[9];
        loader.holdedResource[0] = boards.gameObject;
        loader.holdedResource[1] = ranking;
        loader.holdedResource[2] = pageControl;

        loader.holdedResource[3] = cc;
        loader.holdedResource[4] = ec;

        loader.holdedResource[5] = help;
        loader.holdedResource[6] = check;
        loader.holdedResource[7] = myRank;
        loader.holdedResource[8] = close;

        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder loader = GetComponent<ResourceHolder>();
        if(loader == null)
            return os;
        
        boards = Util.UnmarshalBehaviourAsType<CCChartBoardMgr>(loader.holdedResource[0]);
        ranking = (RankingListMgr)loader.holdedResource[1];
        pageControl = (PageControl)loader.holdedResource[2];

        cc = (UILabel)loader.holdedResource[3];
        ec = (UILabel)loader.holdedResource[4];

        help = (GameObject)loader.holdedResource[5];
        check = (GameObject)loader.holdedResource[6];
        myRank = (GameObject)loader.holdedResource[7];

        close = (GameObject)loader.holdedResource[8];

        return os;
    }
    #endregion
}
