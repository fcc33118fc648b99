/*
 * Prompts once when exchange tickets reach HongBaoCoupon; confirming opens the roulette window
 * with AutoExchanged set.
 */
using UnityEngine;

public class RedPackDialog : Dialog {
	public const int HongBaoCoupon = 100;

	public GameObject close;
	public GameObject confirm;
	public UILabel note;

	public override void Awake() {
		UIEventListener.Get (close).onClick += OnClose;
		UIEventListener.Get (confirm).onClick += OnConfirm;
		note.text = TextPool.Get (651);
	}

	private void OnClose(GameObject go) {
		DialogMgr.Hide (this);
	}

	private void OnConfirm(GameObject go) {
		DialogMgr.HideAndClear (this);
		RoulettePanel.AutoExchanged = true;
		WindowMgr.LoadWindow ("RouletteWindow");
	}

	/// <summary>
	/// With 100 or more tickets and no earlier notice, the counter is raised before queueing, so
	/// every later call returns early.
	/// </summary>
	public static void TryNotice() {
		if (ActivityManager.exchangeTickets < HongBaoCoupon)
			return;
		if (UserPrompts.HongBaoNotices > 0)
			return;
		++UserPrompts.HongBaoNotices;
		DialogMgr.queueDialog ("RedPack");
	}
}
