/*
 * Read-only view of a team that is still being created. It shows the draft name and members from
 * MatchManager and redraws on the same manager events as the create form. Closing it calls
 * MatchManager.Leave(2).
 */
using com.syvanex.society;
using UnityEngine;

public class MatchCreateView : CloseForm {
	public UILabel labelName;
	public MatchCommonMember captain;
	public MatchCommonMember[] members;

	protected override void OnClose(GameObject go) {
		base.OnClose(go);
		MatchManager.Leave(2);
	}

	public override void OnEnable() {
		base.OnEnable();
		OnInfoChanged();
		OnMemberChanged();
		MatchManager.CreateInfoChanged += OnInfoChanged;
		MatchManager.MemberChanged += OnMemberChanged;
		MatchManager.CreateSuccess += OnCreateSuccess;
	}

	public override void OnDisable() {
		base.OnDisable();
		MatchManager.CreateInfoChanged -= OnInfoChanged;
		MatchManager.MemberChanged -= OnMemberChanged;
		MatchManager.CreateSuccess -= OnCreateSuccess;
	}

	void OnInfoChanged() {
		labelName.text = MatchManager.CreateDetail.name;
	}

	/// <summary>
	/// The first node goes to the captain slot and the following nodes fill members in order. For
	/// example, three entries fill the captain slot and slots 0 and 1, and the rest are cleared.
	/// The list must not be empty.
	/// </summary>
	void OnMemberChanged() {
		var members = MatchManager.CreateMember;
		int idx = 0;
		var node = members.First;
		captain.Render(node.Value);
		node = node.Next;
		while (node != null) {
			var info = node.Value;
			this.members[idx++].Render(info);
			if (idx > this.members.Length - 1) break;
			node = node.Next;
		}
		while (idx < this.members.Length) {
			this.members[idx++].Clear();
		}
	}

	void OnCreateSuccess() {
		FormMgr.Hide(this);
		WindowMgr.LoadWindow("MatchWindow");
	}
}
