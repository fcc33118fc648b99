/*
 * Navigation bar with five fixed buttons, each wired to load one window and registered in the base
 * toolbar's buttons map, with main as the default. While enabled, it shows the sale marker, the
 * social request flag and the store's free gacha flag, and clears both flags when disabled. It
 * also drives chatBrief: enabling reopens the brief if an expand object is set, and disabling
 * collapses it but keeps that reference.
 */
using UnityEngine;

public class WindowNavigator : TweenToolbar {
	public UIImageButton main;
	public UIImageButton battle;
	public UIImageButton upgrade;
	public UIImageButton social;
	public UIImageButton store;
    public GameObject onSale;

	public FlagHolder socialFlag;
	private FlagHolder storeFlag;

    public ChatBrief chatBrief;

	protected override void Awake () {
		// 注册消息
		UIEventListener.Get (main.gameObject).onClick += OnMain;
		UIEventListener.Get (battle.gameObject).onClick += OnBattle;
		UIEventListener.Get (upgrade.gameObject).onClick += OnUpgrade;
		UIEventListener.Get (social.gameObject).onClick += OnSocial;
		UIEventListener.Get (store.gameObject).onClick += OnStore;
		// 添加button列表
		buttons [main.name] = main;
		buttons [battle.name] = battle;
		buttons [upgrade.name] = upgrade;
		buttons [social.name] = social;
		buttons[store.name] = store;
		selected_default = main;
		// The store button must carry a FlagHolder for the free gacha flag to show.
		storeFlag = store.GetComponent<FlagHolder> ();
		// Runs last, after the map and selected_default are filled.
		base.Awake ();
	}

	private void OnMain (GameObject sender) {
		WindowMgr.LoadWindow ("MainWindow");
	}	

	private void OnBattle (GameObject sender) {
		WindowMgr.LoadWindow ("NewBattleWindow");
	}

	private void OnUpgrade (GameObject sender) {
		WindowMgr.LoadWindow ("UpgradeListWindow");
	}

	private void OnSocial (GameObject sender) {
		WindowMgr.LoadWindow ("SocialWindow");
	}

	private void OnStore (GameObject sender) {
		WindowMgr.LoadWindow ("GachaWindow");
    }

	public void Enable (bool state) {
		foreach (UIImageButton btn in buttons.Values) {
			btn.isEnabled = state;
		}
	}

	protected override void OnEnable() {
		base.OnEnable ();

        RechargeData.DiscountChanged += OnDiscountChanged;
        RechargeManager.SaleNoticed += OnDiscountChanged;
        RechargeManager.SaleChanged += OnSaleChanged;
        OnDiscountChanged();

		FlagHolder.Changed (socialFlag, FriendManager.HasRequest || SocietyManager.HasRequest);
		FriendManager.onRequestListChanged += OnFriendRequestChanged;
        SocietyManager.onRequestChanged += OnClanRequestChanged;
		// Syncs the store flag once before subscribing, so it is right as soon as the bar is
		// enabled.
		OnFreeGachChanged ();
		ActivityManager.GachaFreeCommonChanged += OnFreeGachChanged;
		ActivityManager.GachaFreeSuperChanged += OnFreeGachChanged;

        // Opens the brief only when an expand object is set.
        chatBrief.Switch(chatBrief.expand != null);
	}

	protected override void OnDisable () {
		base.OnDisable ();

        RechargeData.DiscountChanged -= OnDiscountChanged;
        RechargeManager.SaleNoticed -= OnDiscountChanged;
        RechargeManager.SaleChanged -= OnSaleChanged;

		FlagHolder.Changed (socialFlag, false);

		FlagHolder.Changed (storeFlag, false);

		FriendManager.onRequestListChanged -= OnFriendRequestChanged;
		SocietyManager.onRequestChanged -= OnClanRequestChanged;

		ActivityManager.GachaFreeCommonChanged -= OnFreeGachChanged;
		ActivityManager.GachaFreeSuperChanged -= OnFreeGachChanged;

        // expand is saved and restored around Switch(false), so the next OnEnable still sees it
        // and reopens the brief.
        GameObject chatAction = chatBrief.expand;
        chatBrief.Switch(false);
        chatBrief.expand = chatAction;
	}

	private void OnFreeGachChanged () {
		// Shows the store flag while any free gacha is available.
		FlagHolder.Changed (storeFlag, ActivityManager.HasFreeGacha);
	}

    private void OnDiscountChanged()
    {
        onSale.SetActive(RechargeData.DiscountStatus == 1
            || RechargeManager.containsSaleItems()
            );
    }

    private void OnSaleChanged(int shopitemid)
    {
        OnDiscountChanged();
    }

	private void OnFriendRequestChanged (FriendStatus status, bool add) {
		FlagHolder.Changed (socialFlag, FriendManager.HasRequest || SocietyManager.HasRequest);
	}

	private void OnClanRequestChanged () {
		FlagHolder.Changed (socialFlag, SocietyManager.HasRequest || FriendManager.HasRequest);
	}
}
