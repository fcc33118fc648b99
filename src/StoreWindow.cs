/*
 * Lists shop goods by group, with optional currency and model filters. The tab bar sets ItemGroup,
 * whose setter shows or hides the filter buttons, zeroes both filters and hides the filter panels.
 * RenderTask then resets both list managers and fills either the role list or the item list. Buy
 * and equip events update the bought state of listed items, and any window change zeroes the
 * filters.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class StoreWindow : Window
{
    public static class State { public const int HandGrenade = GameData.EQUIP_GROUP_GRENADE; public const int BulletShop = GameData.EQUIP_GROUP_AMMO; }

    public UIImageButton currencyFilter;
    public UIImageButton modelFilter;

    public FilterPanel currencyPanel;
    public FilterPanel modelPanel;

    public StoreItemListMgr itemListMgr;
    public StoreRoleListMgr roleListMgr;
    public StoreTabBar storeTabBar;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(currencyFilter.gameObject).onClick += this.OnCurrencyFilter;
        UIEventListener.Get(modelFilter.gameObject).onClick += this.OnModelFilter;

        itemListMgr.highlightPrefab = null;
        roleListMgr.highlightPrefab = null;
    }

	public void OnEnable()
	{
		DepotManager.onBuySuccess += this.onPackageChanged;
		EquipManager.onEquipChanged += this.onPackageChanged;

		WindowMgr.onWindowChanged += this.OnWindowChanged;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		DepotManager.onBuySuccess -= this.onPackageChanged;
		EquipManager.onEquipChanged -= this.onPackageChanged;

		WindowMgr.onWindowChanged -= this.OnWindowChanged;

		FilterPanel.HideAll(true);
	}

	private void OnWindowChanged(Window w)
	{
		// Any window change zeroes both filters without re-rendering, so the next render lists
		// unfiltered goods.
		FilterCurrency = 0;
		FilterModel = 0;
	}	

    public void Start()
    {
        // ItemGroup 0 means no group was chosen before Start, so Hot is selected. Otherwise a
        // group set earlier is reapplied with its filters, so the tab bar shows it.
        if(ItemGroup == 0)
        {
            ItemGroup = (int)ShopType.HOT;
            storeTabBar.SetPressed("Hot");
        }else{
            SetSelectedState(ItemGroup, FilterCurrency, FilterModel);
        }
    }

    /// <summary>
    /// Both overloads are bound as onPackageChanged, and the event delegate types decide which
    /// event gets which. The three-argument form marks id as bought; the one-argument form clears
    /// that mark.
    /// </summary>
    void onPackageChanged(int tab, int pos, int id)
    {
        itemListMgr.SetBuyState(id,true);
    }
    void onPackageChanged(int id)
    {
        itemListMgr.SetBuyState(id, false);
    }

    private int _itemGroup;
    public int ItemGroup
    {
        get{ return _itemGroup;}
        set{
            _itemGroup = value;

            // The CHARCTERS group hides both filter buttons. The model filter shows only for
            // weapons, armor, grenades and goods, so Hot, for example, keeps only the currency
            // filter.
            if (_itemGroup == (int)ShopType.CHARCTERS)
            {
                currencyFilter.gameObject.SetActive(false);
                modelFilter.gameObject.SetActive(false);
            }
            else
            {
                currencyFilter.gameObject.SetActive(true);
                modelFilter.gameObject.SetActive(
                    (_itemGroup == (int)ShopType.WEAPONS || _itemGroup == (int)ShopType.ARMOR
                     || _itemGroup == (int)ShopType.GRENADEGROUP || (int)ShopType.GOODS == _itemGroup)
                );
            }

            // Every group change zeroes both filters, so callers that want filters must set them
            // after ItemGroup.
            FilterCurrency = 0;
            FilterModel = 0;
            FilterPanel.HideAll(false);
        }
    }

    private int filterCurrency;
    public int FilterCurrency
    {
        get { return filterCurrency; }
        set
        {
            filterCurrency = value;
        }
    }

    private int filterModel;
    public int FilterModel
    {
        get { return filterModel; }
        set
        {
            filterModel = value;
        }
    }

	/**
	 * set tab selected state, distinguished by ItemGroup
	 * @param	itemGroup
	 */
    public void SetSelectedState(int itemGroup)
	{
        ItemGroup = itemGroup;
		if(storeTabBar != null)
		{
			switch(itemGroup)
			{
				case (int)ShopType.HOT:
					storeTabBar.SetPressed("Hot");
	                break;
				case (int)ShopType.WEAPONS:
					storeTabBar.SetPressed("Weapon");
					break;
				case (int)ShopType.CHARCTERS:
					storeTabBar.SetPressed("Role");
					break;
				case (int)ShopType.ARMOR:
					storeTabBar.SetPressed("Armor");
					break;
				case (int)ShopType.GRENADEGROUP:
					storeTabBar.SetPressed("Grenade");
					break;
				case (int)ShopType.GOODS:
					storeTabBar.SetPressed("Ammo");
					break;
				// An unknown group falls back to Hot. Without a tab bar, no fallback happens and
				// the given group stays.
				default:
					ItemGroup = (int)ShopType.HOT;
					storeTabBar.SetPressed("Hot");
					break;
			}
		}
        
	}

    public void SetSelectedState(int itemGroup, int currency, int model)
    {
        // The filters are set after SetSelectedState because its ItemGroup assignment zeroes them.
        SetSelectedState(itemGroup);
        FilterCurrency = currency;
        FilterModel = model;
    }

    protected override IEnumerator RenderTask()
    {
        // Coroutines on both list managers are stopped and both lists are reset before one of them
        // is refilled.
        itemListMgr.StopAllCoroutines();
        roleListMgr.StopAllCoroutines();

        itemListMgr.Reset(true);
        roleListMgr.Reset(true);

        // Group 5 fills the role list from CsRoleMgr's shop roles. Every other group gets its
        // goods from FilterControl.GetShops, by group and both filters.
        if (ItemGroup == 5)
        {
            roleListMgr.SetDataSouce(CsRoleMgr.instance.shopRoles);
            yield return StartCoroutine(roleListMgr.RenderTask());
        }
        else
        {
            System.Collections.Generic.LinkedList<com.syvanex.data.Shop> goods = FilterControl.GetShops(ItemGroup, FilterCurrency, FilterModel);
            itemListMgr.SetDataSouce(goods);
            yield return StartCoroutine(itemListMgr.RenderTask());
        }
    }

    void OnCurrencyFilter(GameObject go)
    {
        if (currencyPanel.gameObject.activeSelf)
            currencyPanel.Hide();
        else
            currencyPanel.Show(Filter.Currency);
    }

    void OnModelFilter(GameObject go)
    {
        if (modelPanel.gameObject.activeSelf)
            modelPanel.Hide();
        else
        {
            // Groups without a model filter, such as Hot, open no panel here.
            switch (ItemGroup)
            {
                case (int)ShopType.WEAPONS:
                    modelPanel.Show(Filter.Weapon); break;
                case (int)ShopType.GRENADEGROUP:
                    modelPanel.Show(Filter.Greande); break;
                case (int)ShopType.ARMOR:
                    modelPanel.Show(Filter.Armor); break;
                case (int)ShopType.GOODS:
                    modelPanel.Show(Filter.Goods); break;
            }

        }
    }
}
