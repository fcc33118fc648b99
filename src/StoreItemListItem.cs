/*
 * Renders one shop entry with its price, lock state, ownership marker, name, level stars and icon,
 * and offers a detail view on click and a purchase on the buy button. While enabled, the row
 * listens for discount and sale events and recomputes its sale price. After a purchase,
 * StoreItemListMgr updates rows that are already rendered, either marking one entry as owned or
 * re-running the general info on every row.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.user;
using com.syvanex.item;

public class StoreItemListItem : BaseListItem<com.syvanex.data.Shop>
{
    public UISprite ownerStateSprite;
    public UILabel itemName;
    public UITexture itemIcon;
    public UISprite currency;
    public UILabel price;
    public UILabel priceSale;
    public GameObject saleObj;
    public UIButton buy;
    public UILabel lockLabel;
    public EquipLevel stars;
    public UISprite levelTag;

    public int shopId { get { return data.id; } }
    public int itemId { get { return data.itemId; } }

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(gameObject).onClick += onClick;
        UIEventListener.Get(buy.gameObject).onClick += OnBuy;
    }

    public void OnEnable()
    {
        RechargeData.DiscountChanged += OnDiscountChanged;
        RechargeManager.SaleNoticed += OnSaleNoticed;
        RechargeManager.SaleChanged += OnSaleChanged;
    }

    public void OnDisable()
    {
        RechargeData.DiscountChanged -= OnDiscountChanged;
        RechargeManager.SaleNoticed -= OnSaleNoticed;
        RechargeManager.SaleChanged -= OnSaleChanged;
    }

    public static bool CanRebuy(int itemid)
    {
        com.syvanex.data.Item baseData = GameData.instance.getItem(itemid);
        if(baseData != null)
        {
            return CanRebuy(baseData);
        }
        return false;
    }

    /// <summary>
    /// Equip positions 21 and 22, items with a positive maxTime, and item 1001 count as re-buyable.
    /// </summary>
    private static bool CanRebuy(com.syvanex.data.Item item)
    {
        return item.equipPos == 22 || item.equipPos == 21 || item.maxTime > 0 || item.id == 1001;
    }

    private void OnDiscountChanged()
    {
        ChangeSalePrice();
    }

    private void OnSaleNoticed()
    {
        ChangeSalePrice();
    }

    /// <summary>
    /// Only sale changes for this row's shop id trigger a recompute.
    /// </summary>
    private void OnSaleChanged(int shopitemid)
    {
        if(shopitemid == data.id)
        {
            ChangeSalePrice();
        }
    }

    float SaleRate { get { return RechargeManager.GetFinalSaleRate(data); } }

    private void ChangeSalePrice()
    {
        float salerate = SaleRate;
        // The sale price is the base price times the rate, rounded up; e.g. price 150 at rate 0.85
        // gives 127.5, shown as 128. A rate of 1 or more hides the sale display.
        if(salerate < 1)
        {
            saleObj.SetActive(true);
            int pricevalue = (int)Mathf.CeilToInt(GameData.GetPrice(data) * salerate);
            priceSale.text = pricevalue.ToString(CultureInfo.InvariantCulture);
        }
        else
        {
            saleObj.SetActive(false);
        }
    }

    private void onClick(GameObject go)
    {
        com.syvanex.data.Item item = GameData.instance.getItem(itemId);
        if (item != null)
        {
            ItemDetailModal modal = (ItemDetailModal)ModalMgr.Load("PackItem");
            modal.ShowItem(item);
        }
    }

    private void OnBuy(GameObject sender)
    {
        // Purchase is refused with a notice while the player's rank is below the unlock level.
        if (UserManager.GetRank() < data.unlockLevel)
        {
            Callboard.Show(123);
        }
        else
        {
            // The rate is clamped to 0..1 for the purchase check, so a rate above 1 never raises
            // the price.
            float salesrate = Mathf.Clamp(SaleRate, 0f, 1f); ;
            int errcode = UserManager.CanBuy(data, salesrate, true);
            // A non-negative code from CanBuy allows the purchase; while the new-player wizard is
            // showing, the buy request is sent at once instead of opening the confirm dialog.
            if(errcode >= 0)
            {
                if (GreenHandWizzard.instance != null && GreenHandWizzard.instance.isShow())
                {
                    DepotManager.SendBuy(shopId);
                }
                else
                {
                    // The confirm dialog reads the shop entry from this static field.
                    ConfirmBuyDialog.shopData = data;
                    DialogMgr.Load("ConfirmBuy");
                }
            }
        }
    }

    public void RenderGeneraInfo()
    {
        GameData.SetIconPrice(currency, price, data);

        bool haveLock = UserManager.GetRank() < data.unlockLevel;

        if (haveLock)
        {
            buy.gameObject.SetActive(false);
            lockLabel.text = TextPool.Get(166, data.unlockLevel);
        }
        else
        {
            buy.gameObject.SetActive(true);
            lockLabel.text = string.Empty;
        }

        com.syvanex.data.Item item =GameData.instance.getItem(itemId);
        if(item != null)
        {
            // The equipped state takes priority over owned; an item that is neither equipped nor
            // in the depot hides the marker.
            if(EquipManager.isEquiped(item))
            {
                ownerStateSprite.spriteName = "Icon_Equiped";
                ownerStateSprite.gameObject.SetActive(true);
            }
            else if(DepotManager.Contains(itemId))
            {
                ownerStateSprite.spriteName = "Icon_owned";
                ownerStateSprite.gameObject.SetActive(true);
            }
            else
            {
                ownerStateSprite.gameObject.SetActive(false);
            }
            // Time-limited items bought more than once show the total time, e.g. maxTime 7 with
            // subCount 3 gives 21; other bundles show a count instead.
            if (item.maxTime > 0 && data.subCount > 1)
            {
                itemName.text = GameData.ItemName(item, item.maxTime * data.subCount, false);
            }
            else if (data.subCount > 1)
            {
                itemName.text = GameData.ItemNameCount(item, data.subCount);
            }
            else
            {
                itemName.text = GameData.ItemName(item, true);
            }

            stars.SetLevel(item);
            Judger.SetLevelTag(levelTag, item.levelTag);
        }
    }

    protected override IEnumerator RenderTask()
    {
        RenderGeneraInfo();
        // Applies the current sale price on render, the same way a discount change does.
        OnDiscountChanged();
        com.syvanex.data.Item item = GameData.instance.getItem(itemId);
        if (item != null)
        {
            string path = GameData.instance.GetIconPath(item);
            yield return WindowMgr.current.loader.Load(path, true);
            itemIcon.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
    }
}

public class StoreItemListMgr : ListComponent<com.syvanex.data.Shop>
{
    /// <summary>
    /// For a non-equipment purchase only the matching row changes: it is marked owned unless its
    /// item can be re-bought, and the search stops there. An equipment purchase, or an id with no
    /// rendered row, refreshes every rendered row.
    /// </summary>
    public void SetBuyState(int id, bool isEquip = false)
    {
        //当不是装备时
        if(!isEquip)
        {
            foreach (BaseListItem<Shop> item in renderedItems)
            {
                if (item.data.id == id)
                {
                    StoreItemListItem listItem = (StoreItemListItem)item;
                    if (!StoreItemListItem.CanRebuy(listItem.data.itemId))
                    {
                        listItem.ownerStateSprite.spriteName = "Icon_owned";
                        listItem.ownerStateSprite.gameObject.SetActive(true);
                    }
                    return;
                }
            }
        }
        ForceUpdate();
    }

    public override void Awake()
    {
        base.Awake();
        // The store list always sets alwaysAnim on.
        alwaysAnim = true;

    }

    /// <summary>
    /// Re-runs only the general info; icons and sale prices are left as they are.
    /// </summary>
    public void ForceUpdate()
    {
        foreach(BaseListItem<Shop> item in renderedItems)
        {
            StoreItemListItem listItem = (StoreItemListItem)item;
            listItem.RenderGeneraInfo();
        }
    }
}
