/*
 * Combines a store header and footer in one component: currency counters, gem, honor and back
 * buttons, and five navigation buttons that load store windows. Show slides both bars through
 * their tweens. While enabled, it follows account events for the counters and window changes for
 * the buttons, so the current window's button is pressed and all others are released.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoreToolbar : MonoBehaviour {
	public GameObject header;
	public GameObject footer;
	public TweenPanel headerTween;
	public TweenPanel footerTween;

	public CountAnimation goldCount;
	public CountAnimation gemCount;
	public CountAnimation honorCount;
	public GameObject gem;
	public GameObject honor;
	public GameObject back;

	public UIImageButton gacha;
	public UIImageButton shop;
	public UIImageButton packs;
	public UIImageButton roulette;
	public UIImageButton cards;

	/// <summary>
	/// Holds the five navigation buttons so OnWindowChanged can release them all before pressing
	/// one.
	/// </summary>
	private readonly LinkedList<UIImageButton> buttons = new LinkedList<UIImageButton>();

	public void Awake()
	{
		UIEventListener.Get(gem).onClick += OnGem;
		UIEventListener.Get(honor).onClick += OnHonor;
		UIEventListener.Get(back).onClick += OnBack;

		UIEventListener.Get(gacha.gameObject).onClick += OnGacha;
		UIEventListener.Get(shop.gameObject).onClick += OnShop;
		UIEventListener.Get(packs.gameObject).onClick += OnPacks;
		UIEventListener.Get(roulette.gameObject).onClick += OnRoulette;
		UIEventListener.Get(cards.gameObject).onClick += OnCards;

		buttons.Clear();
		buttons.AddLast(gacha);
		buttons.AddLast(shop);
		buttons.AddLast(packs);
		buttons.AddLast(roulette);
		buttons.AddLast(cards);
	}

	public void Show(bool visible)
	{
		headerTween.Show(visible);
		footerTween.Show(visible);
	}

	public void OnEnable()
	{
		onSynAccount();
		UserManager.onAccountChange += this.onAccountChange;
		UserManager.onSynAccount += this.onSynAccount;

		WindowMgr.onWindowChanged += OnWindowChanged;
		// This runs once with the current window, so the pressed button is right even if no change
		// event follows.
		OnWindowChanged(WindowMgr.current);
	}

	public void OnDisable()
	{
		UserManager.onAccountChange -= this.onAccountChange;
		UserManager.onSynAccount -= this.onSynAccount;
		WindowMgr.onWindowChanged -= OnWindowChanged;
	}

	private void onSynAccount()
	{
		// The gold counter takes userInfo.money, the gem counter takes userInfo.gold and the honor
		// counter takes userInfo.diamond.
		goldCount.SetText(UserManager.userInfo.money);
		gemCount.SetText(UserManager.userInfo.gold);
		honorCount.SetText(UserManager.userInfo.diamond);
	}

	private void onAccountChange(int golds, int gems, int honors)
	{
		goldCount.valueToChange = golds;
		gemCount.valueToChange = gems;
		honorCount.valueToChange = honors;
	}

	private void OnWindowChanged(Window window)
	{
		// Shop is the fallback: a null window, or any name outside the five listed such as
		// MainWindow, leaves the shop button pressed.
		UIImageButton ui = shop;
		if(window != null)
		{
			switch(window.name)
			{
			case "GachaWindow":
				ui = gacha;
				break;
			case "StoreWindow":
				ui = shop;
				break;
			case "ActivityForm":
				ui = packs;
				break;
			case "RouletteWindow":
				ui = roulette;
				break;
			case "WeekCardWindow":
				ui = cards;
				break;
			}
		}

		// Every button is released first, so exactly one stays pressed afterwards.
		foreach(UIImageButton button in buttons)
			button.isPressed = false;

		ui.isPressed = true;
	}

	void OnGem(GameObject sender)
	{
		RechargeManager.GoRecharge();
	}

	void OnHonor(GameObject sender)
	{
		RechargeWindow wnd = WindowMgr.GetWindow("RechargeWindow") as RechargeWindow;
		if(wnd != null)
		{
			wnd.tab = RechargeWindow.Tab.ExchangeHonor;
			WindowMgr.Show(wnd);
		}
	}

	void OnBack(GameObject sender)
	{
		// Unlike StoreHeader, back here always loads the main window and ignores history.
		WindowMgr.LoadWindow("MainWindow");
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
}
