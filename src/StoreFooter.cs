/*
 * Drives the store footer: five buttons that open the gacha, shop, packs, roulette and week card
 * windows, plus an on-sale marker and a free-gacha flag. Awake registers the buttons with the base
 * toolbar, with shop as the default. While the footer is enabled, the marker and flag follow
 * discount, sale and free-gacha events; each is refreshed once on enable and reset on disable.
 */
using UnityEngine;

public class StoreFooter : TweenToolbar {
	public UIImageButton gacha;
	public UIImageButton shop;
	public UIImageButton packs;
	public UIImageButton roulette;
	public UIImageButton cards;
	public UISprite[] newIcons;
	public GameObject onSale;

	FlagHolder gachaFlag;

	protected override void OnEnable()
	{
		base.OnEnable();

		if(GlobalConfigs.isInReview)
		{
			cards.gameObject.SetActive(false);
		}

		// Each handler is called once before it is subscribed, so the marker and flag match the
		// current state when the bar appears.
		OnDiscountChanged();
		RechargeData.DiscountChanged += OnDiscountChanged;
		RechargeManager.SaleNoticed += OnDiscountChanged;
		RechargeManager.SaleChanged += OnSaleChanged;

		OnFreeGachChanged();
		ActivityManager.GachaFreeCommonChanged += OnFreeGachChanged;
		ActivityManager.GachaFreeSuperChanged += OnFreeGachChanged;
	}

	protected override void OnDisable()
	{
		base.OnDisable();

		onSale.SetActive(false);
		RechargeData.DiscountChanged -= OnDiscountChanged;
		RechargeManager.SaleNoticed -= OnDiscountChanged;
		RechargeManager.SaleChanged -= OnSaleChanged;

		FlagHolder.Changed(gachaFlag, false);
		ActivityManager.GachaFreeCommonChanged -= OnFreeGachChanged;
		ActivityManager.GachaFreeSuperChanged -= OnFreeGachChanged;
	}

	protected override void Awake()
	{
		UIEventListener.Get(gacha.gameObject).onClick += OnGacha;
		UIEventListener.Get(shop.gameObject).onClick += OnShop;
		UIEventListener.Get(packs.gameObject).onClick += OnPacks;
		UIEventListener.Get(roulette.gameObject).onClick += OnRoulette;
		UIEventListener.Get(cards.gameObject).onClick += OnCards;
		
		buttons[gacha.name] = gacha;
		buttons[shop.name] = shop;
		buttons[packs.name] = packs;
		buttons[roulette.name] = roulette;
		buttons[cards.name] = cards;
		selected_default = shop;

		for(int i = 0; i < newIcons.Length; ++i)
		{
			// New icon i reads concept text 70000 + i; empty text hides the icon, and any other
			// text becomes its sprite name.
			string text = TextPool.GetConcept(70000 + i);
			if(string.IsNullOrEmpty(text))
				newIcons[i].gameObject.SetActive(false);
			else
			{
				newIcons[i].gameObject.SetActive(true);
				newIcons[i].spriteName = text;
			}
		}

		gachaFlag = gacha.GetComponent<FlagHolder>();

		// base.Awake runs last, after the buttons map and the default selection are filled.
		base.Awake();
	}

	void OnGacha(GameObject sender)
	{
		WindowMgr.LoadWindow("GachaWindow");
	}

	void OnShop(GameObject sender)
	{
		WindowMgr.LoadWindow("StoreWindow");
	}

	void OnPacks(GameObject sender)
	{
		ActivityForm form = WindowMgr.GetWindow("ActivityForm") as ActivityForm;
		if(form != null)
		{
			form.Render(ActivityForm.PanelType.Packs);
			WindowMgr.Show(form);
		}
	}

	void OnRoulette(GameObject sender)
	{
		WindowMgr.LoadWindow("RouletteWindow");
	}

	void OnCards(GameObject sender)
	{
		WindowMgr.LoadWindow("WeekCardWindow");
	}

	void OnFreeGachChanged()
	{
		FlagHolder.Changed(gachaFlag, ActivityManager.HasFreeGacha);
	}

	void OnDiscountChanged()
	{
		// The sale marker shows when DiscountStatus is 1 or any sale item exists; OnSaleChanged
		// ignores its id and just recomputes this.
		onSale.SetActive(RechargeData.DiscountStatus == 1 || RechargeManager.containsSaleItems());
	}

	void OnSaleChanged(int shopitemid)
	{
		OnDiscountChanged();
	}
}
