/*
 * Room panel with a score label, a remaining-count label, invite and ready buttons, and a row of
 * MatchCreditMember slots. Invite opens the room invite picker. RenderTask gives each player in
 * its list to the next slot and waits for that slot's Render to finish before moving on.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class MatchCreditRoomPanel: MonoBehaviour
{
	public UILabel score;
	public UILabel remain;
	public GameObject invite;
	public GameObject ready;

	public MatchCreditMember[] members;

	protected void Awake() {
		UIEventListener.Get(invite).onClick += OnInvite;
		UIEventListener.Get(ready).onClick += OnReady;
	}

	void OnInvite(GameObject go) {
		GiftPersonDialog.Show(GiftPersonDialog.Style.Invite_Match_Room);
	}

	void OnReady(GameObject go) {
	}

	public void OnShow() {
		score.text = string.Format("{0} {1}", TextPool.GetConcept(138), UnityEngine.Random.Range(1000,2000));
		remain.text = TextPool.Get(561, UnityEngine.Random.Range(0,5));
		StartCoroutine(RenderTask());
	}

	IEnumerator RenderTask() {
		var players = new List<MatchPlayerInfo>();
		int i = 0;
		foreach (var playerInfo in players) {
			var member = members[i++];
			member.Data = playerInfo;
			// Running the slots one after another means each Render finishes its texture loads
			// before the next slot starts.
			yield return StartCoroutine( member.Render() );
		}
		// Slots beyond the end of the list are cleared so none keeps an old player.
		while (i < members.Length) {
			members[i++].Clear();
		}
	}
}
