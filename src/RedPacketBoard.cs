/*
 * Red-packet banner. Startup shows it with a text and a grab button for remain seconds. Finish
 * pops the result through popMgr, hides the banner and asks ActivityManager for another pending
 * packet.
 */
using System.Collections;
using UnityEngine;

public class RedPacketBoard : MonoBehaviour {

	public UILabel title;
	public UILabel content;
	
	public UIButton button;
	public PopMsgMgr popMgr;
	
	private Transform trans;
	private Vector3 initPos;
	private int rollIndex;
	private int redpackid = -1;
	
	public void Awake() {
		trans = transform;
		initPos = trans.localPosition;
		title.text = TextPool.GetConcept(113);
		button.isEnabled = false;
		UIEventListener.Get (button.gameObject).onClick += OnButtonClick;
	}
	
	public void OnDisable() {
		redpackid = -1;
	}
	
	/// <summary>
	/// Ignored while the banner is already visible.
	/// </summary>
	public void Startup(int hongbaoid, string text, float remain) {
		if (gameObject.activeInHierarchy)
			return;
		NGUITools.SetActive (gameObject, true);
		redpackid = hongbaoid;
		content.text = text;
		StartCoroutine(Rolling(remain));
	}
	
	public void Finish(string text, bool success) {
		popMgr.Add(text, trans.localPosition);
		button.isEnabled = true;
		NGUITools.SetActive(gameObject, false);
		// A notice is tried only when the grab succeeded and no further packet was found.
		bool found = ActivityManager.GrabUndealHongBao ();
		if (!found && success)
			RedPackDialog.TryNotice ();
	}
	
	void OnButtonClick(GameObject go) {
		// Disabled on click so the same packet is not grabbed twice; Finish re-enables it.
		button.isEnabled = false;
		ActivityManager.GrabHongBao(redpackid);
	}
	
	IEnumerator Rolling(float remain) {
		trans.localPosition = initPos;
		// rollIndex tags each run. An older Rolling coroutine sees a newer index and leaves the
		// button and visibility alone.
		int index = ++rollIndex;
		button.isEnabled = false;
		TweenScale.Begin(gameObject, 0.2f, Vector3.zero, Vector3.one);
		yield return new WaitForSeconds(0.2f);
		if (index == rollIndex)
			button.isEnabled = true;
		yield return new WaitForSeconds(remain);
		if (index == rollIndex) {
			button.isEnabled = false;
			NGUITools.SetActive(gameObject, false);
		}
	}
}
