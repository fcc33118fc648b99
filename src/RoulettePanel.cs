/*
 * Drives the roulette window: it switches between the normal and advanced plates, shows prices,
 * credits, tickets and winner lists, and starts draws. While the window is enabled it listens to
 * ActivityManager events and to RoulettePlate.Completed, and it polls lottery info every 10
 * seconds. A draw deducts the cost from the local account, sends the request and locks input
 * through FixButtons(false). PlateCompleted unlocks input when the plate finishes. The static
 * PlateType chooses the plate shown the first time the window opens. The static AutoExchanged
 * opens the exchange dialog once, on the next render.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using com.syvanex.data;
using com.syvanex.shop;

public class RoulettePanel : Window {
	private const int MaxListCount = 20;
	private const int Price_Roulette = 9;
	private const int Advance_Vip = 3;
	public UIButton help;
	public UIButton ernie;
	public UIButton ernieTen;
	public UILabel gemOneTime;
	public UILabel gemTenTime;
	public UILabel gemTotal;
	public UILabel luckTickets;
	public UISprite currency;
	public WinnerListMgr winnerListMgr;
	public UILabel bigPrizeWinner;
	public UILabel bigPirzeContent;
	public GameObject plateConstant;
	public RoulettePlate normalPlate;
	public RoulettePlate advancePlate;
	public UIButton normalButton;
	public UIButton advanceButton;
	public UILabel credits;
	public UIButton exchange;
	public UILabel credits2;
	public UIButton exchange2;
	public UIButton playAdvance;
	public UIButton refreshAdvance;
	public UILabel playPrice;
	public GameObject refreshPriceObj;
	public GameObject freeObj;
	CountAnimation priceAnimation;
	readonly List<WinnerListData> winnerLists = new List<WinnerListData>();
	RoulettePlate roulettePlate;
	UISprite normalfg;
	UISprite advancefg;
	UISprite normal_bg;
	UISprite advance_bg;
	EffectCharger advanceEffect;
	public static bool AutoExchanged = false;
	/// <summary>
	/// Read only when roulettePlate is still null; after that the current plate's own type takes
	/// over.
	/// </summary>
	public static RoulettePlate.Type PlateType = RoulettePlate.Type.Normal;
	RoulettePlate.Type plateType
	{
		get { return roulettePlate != null ? roulettePlate.type : PlateType; }
	}
	/// <summary>
	/// Price multiplier per plate type: Normal 1, Silver 10, Golden 100. Any other type uses 1.
	/// </summary>
	int CurrencyMultiple
	{
		get
		{
			switch (plateType)
			{
				case RoulettePlate.Type.Normal:
					return 1;
				case RoulettePlate.Type.Silver:
					return 10;
				case RoulettePlate.Type.Golden:
					return 100;
				default:
					return 1;
			}
		}
	}
	/// <summary>
	/// Has a side effect: below VIP 3 it shows a message and returns false.
	/// </summary>
	public static bool CheckAdvanceVip
	{
		get
		{	
			// 开启高级转盘VIP
			if (UserManager.VipStatus < Advance_Vip)
			{
				Callboard.Show(519, Advance_Vip);
				return false;
			}		
			return true;
		}
	}
	public override void Awake()
	{
		base.Awake();
		UIEventListener.Get(help.gameObject).onClick += OnHelp;
		UIEventListener.Get(ernie.gameObject).onClick += OnErnie;
		UIEventListener.Get(ernieTen.gameObject).onClick += OnErnieTen;
		UIEventListener.Get(exchange.gameObject).onClick += OnExchange;
		UIEventListener.Get(exchange2.gameObject).onClick += OnExchange;
		UIEventListener.Get(normalButton.gameObject).onClick += OnNormal;
		UIEventListener.Get(advanceButton.gameObject).onClick += OnAdvance;
		UIEventListener.Get(playAdvance.gameObject).onClick += OnPlayAdvance;
		UIEventListener.Get(refreshAdvance.gameObject).onClick += OnRefreshAdvance;
		normal_bg = normalButton.transform.FindChild("Background").GetComponent<UISprite>();
		advance_bg = advanceButton.transform.FindChild("Background").GetComponent<UISprite>();
		normalfg = normalButton.transform.FindChild("Foreground").GetComponent<UISprite>();
		advancefg = advanceButton.transform.FindChild("Foreground").GetComponent<UISprite>();
		normalfg.gameObject.SetActive(false);
		advancefg.gameObject.SetActive(false);
		priceAnimation = playPrice.gameObject.AddComponent<CountAnimation>();
		advanceEffect = advanceButton.GetComponent<EffectCharger>();
		if (advanceEffect != null)
		{
			advanceEffect.normlized = true;
		}
		// Both credit labels get the same width.
		credits.lineWidth = credits2.lineWidth = 140;
	}
	public void OnEnable()
	{
		// On the first enable, normalPlate is preset because SwitchPlate leaves roulettePlate
		// unchanged for Silver and Golden, and RenderTask needs a plate's machine.
		if (roulettePlate == null)
		{
			roulettePlate = normalPlate;
			SwitchPlate(PlateType);
		}
		else 
		{
			ActivityManager.GoGemLotteryInfo(plateType);
			UpdateAccounts();
		}
		// Re-enables input in case the window was closed while it was locked.
		FixButtons(true);
		ActivityManager.LotteryDone += OnLotteryDone;
		ActivityManager.LotteryInfo += OnLotteryInfo;
		ActivityManager.LuckTicket += OnLuckTicket;
		ActivityManager.ExchangeTicket += OnCredits;
		RoulettePlate.Completed += PlateCompleted;
		ActivityManager.AdvancedGifts += OnAdvancedGifts;
		ActivityManager.FinishedGift += OnFinishedGift;
		// Unity stops coroutines when the object is deactivated, so each enable starts a new
		// polling loop.
		StartCoroutine(GoGemLotteryInfo());
		OnCredits(ActivityManager.exchangeTickets);
		refreshPriceObj.SetActive(!ActivityManager.ContainsGift);
		freeObj.SetActive(ActivityManager.ContainsGift);
	}
	protected override IEnumerator RenderTask()
	{
		Brush(plateType);
		foreach (RouletteCell cell in roulettePlate.machine.cells)
		{
			cell.Refresh();
		}
		// Cleared after one use, so the dialog opens only once per request.
		if (AutoExchanged)
		{
			AutoExchanged = false;
			DialogMgr.Load("ExchangeDialog", false);
		}
		return base.RenderTask();
	}
	public override void OnDisable()
	{
		// Handlers unsubscribed here mirror those added in OnEnable, which keeps a reopened window
		// from receiving each event twice.
		AutoExchanged = false;
		ActivityManager.LotteryDone -= OnLotteryDone;
		ActivityManager.LotteryInfo -= OnLotteryInfo;
		ActivityManager.LuckTicket -= OnLuckTicket;
		ActivityManager.ExchangeTicket -= OnCredits;
		RoulettePlate.Completed -= PlateCompleted;
		ActivityManager.AdvancedGifts -= OnAdvancedGifts;
		ActivityManager.FinishedGift -= OnFinishedGift;
		base.OnDisable();
	}
	void OnLotteryDone()
	{
		FixButtons(false);
	}
	void OnLotteryInfo()
	{
		LotteryHistoryInfo gemlottery = ActivityManager.gemlottery;
		if (gemlottery != null)
		{
			bigPrizeWinner.text = gemlottery.rolename;
			bigPirzeContent.text = WinnerInfo.From(gemlottery.id, gemlottery.value, false);
		}
		else
		{
			bigPrizeWinner.text = bigPirzeContent.text = string.Empty;
		}
		List<LotteryHistoryInfo> historys = ActivityManager.historys;
		// The big-prize labels always update; the list is rebuilt only while the window is active.
		if (gameObject.activeInHierarchy)
		{
			winnerLists.Clear();
			// Walks from newest (last) to oldest, skipping entries with no text. It stops once the
			// list holds 21 entries, because the count is checked after adding.
			for (int i = historys.Count - 1; i >= 0; --i)
			{
				string winner = WinnerInfo.From(historys[i].id, historys[i].value, false);
				if (string.IsNullOrEmpty(winner)) continue;
				winnerLists.Add(new WinnerListData(historys[i].rolename, winner));
				if (winnerLists.Count > MaxListCount) break;
			}
			winnerListMgr.SetDataSouce(winnerLists);
			StartCoroutine(winnerListMgr.RenderTask());
		}
	}
	void OnLuckTicket(int tickets)
	{
		UpdateAccounts();
	}
	void UpdateAccounts()
	{
		int multiple = CurrencyMultiple;
		Price price = GameData.instance.getPrice(Price_Roulette);
		// e.g. if price.gem is 5 on a Golden plate, one draw shows 500 and ten draws show 5000.
		int gem = multiple * price.gem;
		gemOneTime.text = gem.ToString(CultureInfo.InvariantCulture);
		gemTenTime.text = (gem * 10).ToString(CultureInfo.InvariantCulture);
		currency.spriteName = "Icon_Bluegem";
		UpdateAdvancePrice(false);
		int luckyTickets = ActivityManager.luckyTickets;
		// Only the normal plate uses lucky tickets; the label then shows 1/N and the icon becomes
		// a ticket.
		if (plateType == RoulettePlate.Type.Normal && luckyTickets > 0)
		{
			luckTickets.text = string.Format("{0}/{1}", 1, luckyTickets);
			currency.spriteName = "Icon_Ticket";
		}
	}
	void OnCredits(int credit)
	{
		string s = credit.ToString(CultureInfo.InvariantCulture);
		// Counts longer than 7 digits are cut: 123456789 shows as "1234567..".
		credits.text = (s.Length > 7) ? string.Format("{0:}..", s.Substring(0, 7)) : s;
		credits2.text = (s.Length > 7) ? string.Format("{0}..", s.Substring(0, 7)) : s;
	}	
	
	void OnAdvancedGifts()
	{
		UpdateAdvancePrice(false);
		FixButtons(true);
		// The refresh price should show exactly when there is no gift; equality here means the
		// labels are out of step, so they are flipped.
		if (ActivityManager.ContainsGift == refreshPriceObj.activeSelf)
		{
			refreshPriceObj.SetActive(!ActivityManager.ContainsGift);
			freeObj.SetActive(ActivityManager.ContainsGift);
		}
	}
	void OnFinishedGift()
	{
		FixButtons(false);
	}
	
	/// <summary>
	/// The next advanced play is priced by how many gifts are already finished, plus one. anim
	/// picks whether the price goes to valueToChange or startValue of the CountAnimation.
	/// </summary>
	void UpdateAdvancePrice(bool anim)
	{
		LotteryPrice price = GameData.instance.GetLotteryPrice(ActivityManager.finishedGifts.Count + 1);		
		if (anim) { priceAnimation.valueToChange = price.price; }
		else { priceAnimation.startValue = price.price; }
	}
	void PlateCompleted()
	{
		FixButtons(true);
		if (plateType == RoulettePlate.Type.Advanced)
		{
			UpdateAdvancePrice(true);
			// Advanced plates are refreshed after each play.
			ActivityManager.RefreshPlate(false);
		}
		if (ActivityManager.ContainsGift == refreshPriceObj.activeSelf)
		{
			refreshPriceObj.SetActive(!ActivityManager.ContainsGift);
			freeObj.SetActive(ActivityManager.ContainsGift);
		}
	}
	void FixButtons(bool enable)
	{
		// Turns all UI camera events on or off, not just this window's buttons.
		UICamera.enableEvents = enable;
		if (help != null)
		{
			help.isEnabled = enable;
		}
		exchange.isEnabled = enable;
		normalButton.isEnabled = advanceButton.isEnabled = enable;
		ernie.isEnabled = ernieTen.isEnabled = enable;
		// Both backgrounds are grayed first; when enabling, Brush restores white on the active
		// plate.
		normal_bg.color = advance_bg.color = Colors.gray;
		playAdvance.isEnabled = refreshAdvance.isEnabled = enable;
		if (enable)
		{
			Brush(plateType);
		}
	}
	void OnHelp(GameObject go){
		// The static type is set before loading so the help dialog can read it.
		RouletteHelp.type = plateType;
        DialogMgr.Load("RouletteHelp", false);
	}
	void OnErnie(GameObject go)
	{
		Ernie(1);
	}
	void OnErnieTen(GameObject go)
	{
		Ernie(10);
	}
	void OnClose(GameObject go)
	{
		WindowMgr.GoBack(go);
	}
	void OnExchange(GameObject go)
	{
		DialogMgr.Load("ExchangeDialog", false);
	}
	void OnNormal(GameObject go)
	{
		SwitchPlate(RoulettePlate.Type.Normal);
		foreach (RouletteCell cell in roulettePlate.machine.cells)
		{
			cell.Refresh();
		}	
	}
	void OnAdvance(GameObject go)
	{
		// Players below the VIP level required by CheckAdvanceVip cannot switch.
		if(!CheckAdvanceVip) return;
		SwitchPlate(RoulettePlate.Type.Advanced);
		foreach (RouletteCell cell in roulettePlate.machine.cells)
		{
			cell.Refresh();
		}		
	}
	/// <summary>
	/// Silver and Golden still request info and hide both plates, but they keep the current
	/// roulettePlate and plateConstant.
	/// </summary>
	void SwitchPlate(RoulettePlate.Type type)
	{
		ActivityManager.GoGemLotteryInfo(type);
		normalPlate.gameObject.SetActive(type == RoulettePlate.Type.Normal);
		advancePlate.gameObject.SetActive(type == RoulettePlate.Type.Advanced);
		Brush(type);
		switch (type)
		{
			case RoulettePlate.Type.Normal:
				roulettePlate = normalPlate;
				plateConstant.SetActive(true);
				break;
			case RoulettePlate.Type.Advanced:
				roulettePlate = advancePlate;
				plateConstant.SetActive(false);
				break;
			case RoulettePlate.Type.Silver:
			case RoulettePlate.Type.Golden:
			default:
				break;
		}
		if (advanceEffect != null)
		{
			if(type == RoulettePlate.Type.Advanced)
			{
				advanceEffect.Attach();
			}
			else
			{
				advanceEffect.Detach();
			}
		}
		// Runs last because plateType reads the roulettePlate just assigned.
		UpdateAccounts();
	}
	void Brush(RoulettePlate.Type type)
	{
		normal_bg.color = type == RoulettePlate.Type.Normal ? Color.white : Colors.gray;
		advance_bg.color = type == RoulettePlate.Type.Advanced ? Color.white : Colors.gray;
	}
	void Ernie(int times)
	{
		// On the normal plate, tickets cover draws first: 10 draws with 3 tickets charge 7; 1 draw
		// with 2 tickets charges nothing.
		int real = times;
		if (plateType == RoulettePlate.Type.Normal)
		{
			real -= ActivityManager.luckyTickets;
		}
		if (real > 0)
		{
			int multiple = CurrencyMultiple;
			Price price = GameData.instance.getPrice(Price_Roulette);
			if (!UserManager.CanBuy(price, (uint)(real * multiple), true)) return;
			UserManager.UserInfo user = UserManager.userInfo;
			// The cost is deducted locally before the request is sent; the full count, tickets
			// included, goes to GoGemLottery.
			user.gold -= real * price.gem * multiple;
			UserManager.UpdateAccount();
		}
		ActivityManager.GoGemLottery(times, (int)plateType);
		FixButtons(false);
		// Sets the global rolling flags so dialogs do not pop during the spin.
		roulettePlate.FixAnimation(false);
	}
	IEnumerator GoGemLotteryInfo()
	{
		while (enabled)
		{
			yield return new WaitForSeconds(10.0f);
			ActivityManager.GoGemLotteryInfo(plateType);
		}	
	}
	void OnPlayAdvance(GameObject go)
	{
		// Uses the same pricing as UpdateAdvancePrice, so the cost matches the label.
		LotteryPrice price = GameData.instance.GetLotteryPrice(ActivityManager.finishedGifts.Count + 1);
		if (!UserManager.CanBuy(price)) return;
		FixButtons(false);
		roulettePlate.FixAnimation(false);
		ActivityManager.NextAdvance();
	}	
	void OnRefreshAdvance(GameObject go)
	{
		// A refresh is free while the plate holds a gift; otherwise GetMoney must be at least 500.
		if (!ActivityManager.ContainsGift && UserManager.GetMoney() < 500)
		{
			Callboard.Show(579);
			return;
		}
		ActivityManager.RefreshPlate(true);
		FixButtons(false);
	}
}
