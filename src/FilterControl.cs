/*
 * Lets the player narrow a store window's item list by currency and by model type through groups
 * of image buttons inside a filter panel. Each control finds its StoreWindow and FilterPanel in
 * Awake, wires click handlers, and highlights the window's current choice whenever it is enabled.
 * A click calls FilterType, which rebuilds and re-renders the window's list only if the choice
 * changed, then hides the panel and records the new codes on the window. Subclasses supply the
 * button-to-code mapping through Focus and OnAll.
 */
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

/// <summary>
/// Base for one row of filter buttons; the window's FilterCurrency and FilterModel are the shared
/// state every control reads and writes.
/// </summary>
public abstract class FilterControl : MonoBehaviour
{
	public Filter filter;
	public GameObject all;
	
	protected StoreWindow window;
	protected FilterPanel panel;
	/// <summary>
	/// Gathered once in Awake, including buttons on inactive children, so the highlight loops cover
	/// the whole row.
	/// </summary>
	protected UIImageButton[] imageButtons;
	
	public virtual void Awake()
	{
		// Both lookups search ancestors, so the control must sit under a StoreWindow and a
		// FilterPanel for FilterType to work.
		window = NGUITools.FindInParents<StoreWindow>(gameObject);
		panel = NGUITools.FindInParents<FilterPanel>(gameObject);
		AddClickListener(all, OnAll);
		imageButtons = gameObject.GetComponentsInChildren<UIImageButton>(true);
	}
	
	public void OnEnable()
	{
		// Focus highlights the button that matches the window's stored code; when the code has no
		// button here, every highlight is cleared instead.
		if (!Focus())
		{
			ClearPressedState();
		}
	}
	
	protected abstract bool Focus();

	protected abstract void OnAll(GameObject go);

	/// <summary>
	/// Skips silently when either the button or the handler is missing, so unassigned inspector
	/// fields are tolerated.
	/// </summary>
	protected static void AddClickListener(GameObject go, UIEventListener.VoidDelegate fun)
	{
		if (null != go && null != fun)
		{
			UIEventListener listener = UIEventListener.Get(go);
			listener.onClick += fun;
		}
	}
	
	protected void SetPressedState(GameObject go)
	{
		UIImageButton selected = go.GetComponent<UIImageButton>();
		// Exactly one button ends up selected, the one on go; if go carries no UIImageButton,
		// every button is deselected.
		foreach (UIImageButton imageButton in imageButtons)
		{
			IToolbar.SetSelectedState(imageButton, imageButton.Equals(selected));
		}
	}
	
	protected void ClearPressedState()
	{
		foreach (UIImageButton imageButton in imageButtons)
		{
			IToolbar.SetSelectedState(imageButton, false);
		}
	}
	
	/// <summary>
	/// Builds a sorted list without touching any window, for callers that pass the item group
	/// explicitly; FilterType repeats the same steps using the window's group.
	/// </summary>
	public static LinkedList<Shop> GetShops(int itemGroup, int filterCurrency, int filterModel)
	{
		LinkedList<Shop> tempItemList = new LinkedList<Shop>();
		LinkedList<Shop> fistItemList = new LinkedList<Shop>();
		// Model 0 means no model filter, so the whole item group is the source; any other code
		// selects items of that type.
		if (filterModel == 0)
		{
			fistItemList = GameData.instance.getGroupItems(itemGroup);
		}
		else
		{
			fistItemList = GameData.instance.getTypeItems(filterModel);
		}
		
		if (fistItemList != null)
		{
			// Currency 0 keeps every item; 1, 2 and 3 keep gem, blood-gem and virtual items; any
			// other code, or a null source, leaves an empty list for sorting.
			switch(filterCurrency)
			{
				case 0:
					tempItemList = fistItemList;
					break;
				case 1:
					foreach (Shop itemShop in fistItemList)
					{
						if (ItemHelper.isGem(itemShop))
						{
							tempItemList.AddLast(itemShop);
						}
					}
					break;
				case 2:
					foreach (Shop itemShop in fistItemList)
					{
						if (ItemHelper.isBloodGem(itemShop))
						{
							tempItemList.AddLast(itemShop);
						}
					}
					break;
				case 3:
					foreach (Shop itemShop in fistItemList)
					{
						if (ItemHelper.isVirtual(itemShop))
						{
							tempItemList.AddLast(itemShop);
						}
					}
					break;
			}
		}
		return RechargeManager.SortItems(tempItemList, itemGroup);
	}
	
	protected void FilterType(GameObject go, int filterCurrency, int filterModel)
	{
		// Nothing is rebuilt when both codes equal the window's current ones; the panel is still
		// hidden and the highlight refreshed below.
		if (window.FilterCurrency != filterCurrency || window.FilterModel != filterModel)
		{
			LinkedList<Shop> secondItemList = new LinkedList<Shop>();
			LinkedList<Shop> fistItemList = new LinkedList<Shop>();
			if (filterModel == 0)
			{
				fistItemList = GameData.instance.getGroupItems(window.ItemGroup);
			}
			else
			{
				fistItemList = GameData.instance.getTypeItems(filterModel);
			}
			
			if (fistItemList != null)
			{
				switch(filterCurrency)
				{
					case 0:
						secondItemList = fistItemList;
						break;
					case 1:
					foreach (Shop itemShop in fistItemList)
					{
						if (ItemHelper.isGem(itemShop))
						{
							secondItemList.AddLast(itemShop);
						}
					}
						break;
					case 2:
					foreach (Shop itemShop in fistItemList)
					{
						if (ItemHelper.isBloodGem(itemShop))
						{
							secondItemList.AddLast(itemShop);
						}
					}
						break;
					case 3:
					foreach (Shop itemShop in fistItemList)
					{
						if (ItemHelper.isVirtual(itemShop))
						{
							secondItemList.AddLast(itemShop);
						}
					}
						break;
				}
			}
			secondItemList = RechargeManager.SortItems(secondItemList, window.ItemGroup);
			
			window.itemListMgr.SetDataSouce(secondItemList);
			// The render coroutine is started on the window, so it keeps running when this
			// control's panel is hidden just after.
			window.StartCoroutine(window.itemListMgr.RenderTask());
		}
		panel.Hide();
		SetPressedState(go);
		// The window's codes are written only now because the comparison above must see the
		// previous values.
		window.FilterCurrency = filterCurrency;
		window.FilterModel = filterModel;
	}
}

/// <summary>
/// Currency row: the all, gem, honor and gold buttons map to codes 0, 1, 2 and 3, with honor on 2
/// and gold on 3.
/// </summary>
public class CurrencyFilter : FilterControl
{
	public GameObject gem;
	public GameObject gold;
	public GameObject honor;
	
	public override void Awake()
	{
		base.Awake();
		AddClickListener(gem, OnGem);
		AddClickListener(gold, OnGold);
		AddClickListener(honor, OnHonor);
	}
	
	protected override bool Focus()
	{
		// Returning false for an unknown code makes OnEnable clear every highlight; each click
		// handler keeps the current model code and changes only the currency.
		switch (window.FilterCurrency)
		{
			case 0:
				SetPressedState(all);
				break;
			case 1:
				SetPressedState(gem);
				break;
			case 2:
				SetPressedState(honor);
				break;
			case 3:
				SetPressedState(gold);
				break;
				
			default:
				return false;
		}
		return true;
	}
	
	protected override void OnAll(GameObject go)
	{
		FilterType(go, 0, window.FilterModel);
	}
	
	protected void OnGem(GameObject go)
	{
		FilterType(go, 1, window.FilterModel);
	}
	
	protected void OnHonor(GameObject go)
	{
		FilterType(go, 2, window.FilterModel);
	}
	
	protected void OnGold(GameObject go)
	{
		FilterType(go, 3, window.FilterModel);
	}
}
