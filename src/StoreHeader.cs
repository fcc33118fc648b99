/*
 * Shows the player's three currency counters in the store header and handles its gem, honor and
 * back buttons, keeping the counters current through account events while enabled.
 */
using UnityEngine;

public class StoreHeader : TweenPanel
{
	public CountAnimation goldCount;
	public CountAnimation gemCount;
	public CountAnimation honorCount;
	public GameObject gem;
	public GameObject honor;
	public GameObject back;

	protected override void Awake()
	{
		base.Awake();

		UIEventListener.Get(gem).onClick += OnGem;
		UIEventListener.Get(honor).onClick += OnHonor;
		UIEventListener.Get(back).onClick += OnBack;
	}

	public void OnEnable()
	{
		// The counters are set once on enable. After that, onSynAccount rewrites them and
		// onAccountChange passes new totals through valueToChange.
		onSynAccount();
		UserManager.onAccountChange += this.onAccountChange;
		UserManager.onSynAccount += this.onSynAccount;
	}


	public void OnDisable()
	{
		UserManager.onAccountChange -= this.onAccountChange;
		UserManager.onSynAccount -= this.onSynAccount;
	}

	private void OnGem(GameObject sender)
	{
		RechargeManager.GoRecharge();
	}

	private void OnHonor(GameObject sender)
	{
		RechargeWindow wnd = WindowMgr.GetWindow("RechargeWindow") as RechargeWindow;
		if(wnd != null)
		{
			// The tab is set before Show, so a hidden window already has the exchange panel active
			// when it opens.
			wnd.tab = RechargeWindow.Tab.ExchangeHonor;
			WindowMgr.Show(wnd);
		}
	}

	private void OnBack(GameObject sender)
	{
		// Back follows the window history when it has entries; with none, it falls back to the
		// main window.
		if(WindowMgr.mHistory.Count > 0)
			WindowMgr.GoBack(sender);
		else
			WindowMgr.LoadWindow("MainWindow");
	}
	
	private void onSynAccount()
	{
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
}
