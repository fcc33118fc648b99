/*
 * Toolbar that loads the window named after the pressed button plus "Window", and highlights the
 * button that matches the current window at start. Pressing a button puts it down, releases the
 * previous one and spawns an effect on it; releasing it loads the window. While enabled, it
 * watches discounts and sales to show the onSale marker, and friend and clan requests to set the
 * social flag. Dimmer and form events pause or resume the effect.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

public class NavigationMgr : IToolbar
{
	public GameObject effect;

	private GameObject createdEffect;
    public GameObject onSale;

	public FlagHolder socialFlag;

	public string[] WindowBattles;

	public override void OnAction (GameObject sender) {
		// For example, a button named Shop loads ShopWindow.
		StringBuilder sb = new StringBuilder (sender.name);
		WindowMgr.LoadWindow (sb.Append ("Window").ToString ());
	}

	public void Show (bool visible) {
		gameObject.SetActive (visible);
	}

	public void Start() {
		Window wnd = WindowMgr.current;
		if (wnd == null) {
			wnd = WindowMgr.LoadWindow("MainWindow");
		}

		string wndName = wnd.name;
		// The window name must contain "Window"; the tab is the text before it, so MainWindow
		// gives Main.
		string tabName = wndName.Substring(0, wndName.IndexOf("Window", StringComparison.Ordinal));

		// Windows listed in WindowBattles have no button of their own, so the Battle button is
		// selected for them.
		if (!TrySelectButton(tabName)){
			if (WindowBattles != null && Array.IndexOf(WindowBattles, wndName) != -1){
				TrySelectButton("Battle");
			}
		}
	}
	
	public void OnEnable() {
		BaseDimmer.dimmerShow += OnDimmerShow;
		FormMgr.FormShow += OnDimmerShow;

        RechargeData.DiscountChanged += OnDiscountChanged;
        RechargeManager.SaleNoticed += OnDiscountChanged;
        RechargeManager.SaleChanged += OnSaleChanged;
        // Syncs the marker once now instead of waiting for the next event.
        OnDiscountChanged();

		FlagHolder.Changed (socialFlag, FriendManager.HasRequest || SocietyManager.HasRequest);
		FriendManager.onRequestListChanged += OnFriendRequestChanged;
        SocietyManager.onRequestChanged += OnClanRequestChanged;
	}

	/// <summary>
	/// Shop is checked under its own name and UpgradeList under Enhance; every other button is
	/// always open.
	/// </summary>
	private bool IsOpen(GameObject sender, Boolean prompt) {
		if ("Shop" == sender.name && !Deblocker.CheckOpen(sender.name, prompt)) {
			return false;
		}

		if (sender.name.Equals ("UpgradeList") && !Deblocker.CheckOpen ("Enhance", prompt)) {
			return false;
		}

		return true;
	}

	private bool TrySelectButton (string btnName) {
		UIImageButton btn;
		if (ToolbarButtons.TryGetValue(btnName, out btn)){
			// Stored as lastSelected so the next press can release it.
			lastSelected = btn;
			btn.isPressed = true;
			return true;
		}

		return false;
	}

    private void OnDiscountChanged()
    {
        // The marker shows for discount status 1 or when any sale items exist.
        onSale.SetActive(RechargeData.DiscountStatus == 1 
            || RechargeManager.containsSaleItems() 
            );
    }

    private void OnSaleChanged(int shopitemid)
    {
        OnDiscountChanged();
    }

	private void OnDimmerShow (bool pause) {
		// 如果是图层lock, 如果特效正在播放, 就立即停止特效
		// 如果是图层free, 如果特效关闭, 就立即播放特效
		if (!pause) {
			// On resume, the effect stays hidden while any dimmer is showing or a form is open.
			if (UIDimmer.instance != null && UIDimmer.instance.isShowed
			    || ModalDimmer.instance != null && ModalDimmer.instance.isShowed
			    || !FormMgr.IsEmpty
			    ) {
				return;
			}
		}

		if (createdEffect != null) {
			createdEffect.SetActive(!pause);
		}
	}

	// 处理UI按钮事件处理
	public override void OnPressed(GameObject sender) {
		// Presses are ignored until user info exists.
		if (UserManager.userInfo == null){
			return;
		}

		UIImageButton btn = sender.GetComponent<UIImageButton>();

		// prompt is true only on press-down, so a locked button prompts once per tap.
		if (!IsOpen (sender, btn.isPressed)){
			return;
		}

		if (btn.isPressed) {
			//当整个WindowMgr正在Animation时，所有的按键都不会起作用
			if( WindowMgr.isAnimationPlaying ){
				// Undoes the press so the button does not stay down while windows animate.
				btn.isPressed=false;
				return;
			}

			// Pressing the already selected button again while it is held does nothing.
			if (lastSelected == sender && btn.holdPressed) {
				return;
			}
			
			if (lastSelected != null) {
				lastSelected.isPressed = false;
			}
			
			lastSelected = btn;
			
			if (createdEffect != null) {
				Destroy (createdEffect);
			}
			
			// Only one effect exists at a time; the new one sits one unit along negative z from
			// the button.
			createdEffect = (GameObject)Instantiate (effect, sender.transform.position + Vector3.back, sender.transform.rotation);
		} else {
			//当整个WindowMgr正在Animation时，所有的按键都不会起作用
			if( WindowMgr.isAnimationPlaying ){
				btn.isPressed=false;
				return;
			}

			if (lastSelected != null){
				// On release, the selected button is kept shown as pressed before its window
				// loads.
				lastSelected.isPressed = true;
			}

			OnAction (sender);
		}
	}

	public void SetEnableState (bool state) {
		foreach (KeyValuePair<string, UIImageButton> btn in ToolbarButtons) {
			btn.Value.isEnabled = state;
		}
	}

	public void OnDisable() {
		BaseDimmer.dimmerShow -= OnDimmerShow;
		FormMgr.FormShow -= OnDimmerShow;

		RechargeData.DiscountChanged -= OnDiscountChanged;
		RechargeManager.SaleNoticed -= OnDiscountChanged;
		RechargeManager.SaleChanged -= OnSaleChanged;

		if (createdEffect != null) {
			// The effect is removed at once so none is left behind while disabled.
			DestroyImmediate(createdEffect);
		}

		// The social flag is cleared while disabled and synced again in OnEnable.
		FlagHolder.Changed (socialFlag, false);
		FriendManager.onRequestListChanged -= OnFriendRequestChanged;
		SocietyManager.onRequestChanged -= OnClanRequestChanged;
	}

	private void OnFriendRequestChanged (FriendStatus status, bool add) {
		FlagHolder.Changed (socialFlag, FriendManager.HasRequest || SocietyManager.HasRequest);
	}

	private void OnClanRequestChanged () {
		FlagHolder.Changed (socialFlag, SocietyManager.HasRequest || FriendManager.HasRequest);
	}
}
