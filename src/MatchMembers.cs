/*
 * Row of MatchMember slots. Awake clears each slot and hooks its click. Clicking a filled slot
 * (RoleId > 0) calls ViewManager.View for that role. Clicking an empty slot opens the team invite
 * picker if MatchManager.IsHeroCaptain is true, and otherwise shows notice 30064.
 */
using UnityEngine;

public class MatchMembers : MonoBehaviour {
	public MatchMember[] members;

	protected void Awake() {
		foreach (var m in members) {
			m.Clear();
			UIEventListener.Get(m.gameObject).onClick += OnMemberClick;
		}
	}

	void OnMemberClick(GameObject go) {
		var member = go.GetComponent<MatchMember>();
		if (member != null) {
			if (member.RoleId > 0) {
				ViewManager.View(member.RoleId);
			} else {
				if (MatchManager.IsHeroCaptain) {
					GiftPersonDialog.Show(GiftPersonDialog.Style.Invite_Match_Team);
				} else {
					Callboard.Show(30064);
				}
			}
		}
	}
}
