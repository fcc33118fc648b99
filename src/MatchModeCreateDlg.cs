/*
 * Offers hero and clan match choices. Hero match opens the PVEChoice dialog, and clan match shows
 * callboard message 856. The check button hides and clears the dialog, switches ClanWindow to its
 * Craft panel and loads NewClanWindow. While enabled, any room info change hides the dialog.
 */
using UnityEngine;

public class MatchModeCreateDlg : Dialog {

	public GameObject close;

	public GameObject heroObj, clanObj;
	public UILabel heroLabel, clanLabel;
	public GameObject check;
	private int mode = -1;

	override public void Awake() {
		UIEventListener.Get(close).onClick += this.OnClose;
		UIEventListener.Get(check).onClick += this.OnCheck;
		UIEventListener.Get(heroObj).onClick += this.OnHeroMatch;
		UIEventListener.Get(clanObj).onClick += this.OnClanMatch;
		heroLabel.text = TextPool.Get(725);
		clanLabel.text = TextPool.Get(726);
	}

	public override void OnEnable() {
		base.OnEnable();
		mode = -1;
		FightManager.onRoomInfoChanged += this.OnRoomCreated;
	}

	public override void OnDisable() {
		base.OnDisable();
		FightManager.onRoomInfoChanged -= this.OnRoomCreated;
	}

	void OnClose(GameObject go) {
		DialogMgr.Hide(this);
	}

	private void OnCheck(GameObject go) {
		DialogMgr.HideAndClear(this);
		ClanWindow.panelType = ClanWindow.PanelType.Craft;
		WindowMgr.LoadWindow("NewClanWindow");
	}

	private void OnHeroMatch(GameObject go) {
		DialogMgr.Load("PVEChoice");
	}

	private void OnClanMatch(GameObject go) {
		Callboard.Show(856);
	}

	private void OnRoomCreated() {
		DialogMgr.Hide(this);
	}
}
