/*
 * Warns about package items with a time limit that expire within 23 hours. Collect fills the
 * shared static itemids list, and TryNotice queues the dialog at most once while the UserPrompts
 * counter is zero. The dialog renders the list one frame after enable and clears it on disable.
 * The buy button opens the card, lottery, exchange or shop window that matches the selected item,
 * and falls back to the store.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

public class TimeLimit : Dialog
{
    public GameObject close;
    public GameObject buy;
    
    public TimeLimitList list;

    /// <summary>
    /// Collect refills this list and OnDisable empties it, so the dialog shows whatever the last
    /// Collect found.
    /// </summary>
    public static readonly List<IntWraper> itemids = new List<IntWraper>();
    public static List<IntWraper> Collect()
    {
        itemids.Clear();
        var its = DepotManager.packageItems.Values;
        foreach (var item in its)
        {
            var com = GameData.instance.getItem(item.id);
            if (com.maxTime > 0 && GameData.instance.IsTimeItem(item.id))
            {
                int ltLeft = ActivityManager.GetLeftTime(item.desttime);
                // Only items with under 82800 seconds (23 hours) left are kept; items with maxTime
                // 0 or not marked as time items are skipped.
                if (ltLeft < 23 * 3600)
                {
                    itemids.Add(item.id);
                }
            }
        }
        return itemids;
    }

    public static void TryNotice()
    {
        // Once TimeLimitNotices is above zero, nothing is queued again. The counter is raised
        // before collecting, so even an empty collection uses up the notice.
        if (UserPrompts.TimeLimitNotices > 0)
        {
            return;
        }
        
        UserPrompts.TimeLimitNotices++;

        Collect();
        if (itemids.Count > 0)
            DialogMgr.queueDialog("TimeLimitItem", false);
    }

    public override void Awake()
    {
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(buy).onClick += OnBuy;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        StartCoroutine(RenderTask());
    }

    public override void OnDisable()
    {
        base.OnDisable();
        itemids.Clear();
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this, false);
    }

    void OnBuy(GameObject go)
    {
        // The checks run in the order card, item lottery, item exchange, shop, and the first match
        // wins; with no selection or no match, the plain store window opens.
        if (list.selectedItem != null)
        {
            IntWraper id = list.selectedItem.data;
            
            Card cd = GameData.instance.GetCard(id);
            if (cd != null)
            {
                WeekCardWindow wcw = (WeekCardWindow)WindowMgr.GetWindow("WeekCardWindow");
                wcw.selectCardId = cd.id;
                WindowMgr.Show(wcw, true, false);
                DialogMgr.HideAndClear(this);
                return;
            }
            
            GemLottery cs = GameData.instance.GetItemLottery(id);
            if (cs != null)
            {
                WindowMgr.LoadWindow("RouletteWindow");
                DialogMgr.HideAndClear(this);
                return;
            }
            
            LotteryExchange le = GameData.instance.GetItemExchange(id);
            if (le != null)
            {
                WindowMgr.LoadWindow("RouletteWindow");
                
                // Unlike the other branches, this one clears the dialog queue and loads
                // ExchangeDialog without calling HideAndClear on this dialog.
                DialogMgr.ClearQueue();
                DialogMgr.Load("ExchangeDialog", false);
                return;
            }
            
            Shop shop = GameData.instance.GetItemShop(id);
            if (shop != null)
            {
                StoreWindow sw = (StoreWindow)WindowMgr.GetWindow("StoreWindow");
                sw.SetSelectedState(GameData.instance.GetShopGroup(shop));
                WindowMgr.Show(sw, true, false);
                DialogMgr.HideAndClear(this);
                return;
            }
        }

        WindowMgr.LoadWindow("StoreWindow");
        DialogMgr.HideAndClear(this);
    }

    IEnumerator RenderTask()
    {
        yield return 0;

        list.SetDataSouce(itemids);
        StartCoroutine(list.RenderTask());
    }
}

public class TimeLimitList : ListComponent<IntWraper>
{
}

public class TimeLimitListItem: BaseListItem<IntWraper>
{
    public UITexture iIcon;
    public UILabel iName;
    public UILabel iRemain;

    public UISprite levelTag;

    public override void Awake()
    {   
        base.Awake();
        Judger.GetLevelTag(iIcon.transform.parent, ref levelTag);
    }

    /// <summary>
    /// Reads the item's static data for its name and icon and its package entry for the time left;
    /// the level tag is set only after the icon has loaded.
    /// </summary>
    protected override IEnumerator RenderTask()
    {
        var item = GameData.instance.getItem(data);
        iName.text = GameData.ItemName(item, false);

        var gitem = DepotManager.GetDynamic(data);
        iRemain.text = TextPool.Get(508, ActivityManager.FormatLeftTime(gitem.desttime));

        string path = GameData.instance.GetIconPath(item);

        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true, true);
        iIcon.mainTexture = AssetLoader.getResource<Texture2D>(path);
        Judger.SetLevelTag(levelTag, item.levelTag);
        yield return 0;
    }
}
