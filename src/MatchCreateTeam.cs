/*
 * Form for creating a team. Its four inputs mirror MatchManager.CreateDetail in both directions,
 * and its member slots mirror MatchManager.CreateMember. User edits arrive through UIInputChange
 * handlers that write into CreateDetail. The manager events CreateInfoChanged and MemberChanged
 * push the stored state back into the inputs and slots. Confirm validates the input and then calls
 * MatchManager.CreateTeam; CreateSuccess hides the form and loads MatchWindow. Disabling calls
 * ClearCreate and blanks every input and slot.
 */
using System;
using com.syvanex.society;
using UnityEngine;

public class MatchCreateTeam : CloseForm {
	public UIInput inputName;
	public UIInput inputQQ;
	public UIInput inputPhone;
	public UIInput inputWC;
	public MatchCommonMember[] members;
	public GameObject confirm;

	UIInputChange nameChange;
	UIInputChange qqChange;
	UIInputChange phoneChange;
	UIInputChange wechartChange;

	public override void Awake() {
		base.Awake();
		UIEventListener.Get(confirm).onClick += OnConfirm;
		for(int i = 0; i < members.Length; i++) {
			UIEventListener.Get(members[i].gameObject).onClick += OnMember;
		}
		// The UIInputChange components are added at runtime so each input reports its text through
		// the Changed event.
		nameChange = inputName.gameObject.AddComponent<UIInputChange>();
		qqChange = inputQQ.gameObject.AddComponent<UIInputChange>();
		phoneChange = inputPhone.gameObject.AddComponent<UIInputChange>();
		wechartChange = inputWC.gameObject.AddComponent<UIInputChange>();
		wechartChange.Changed += OnWechatChanged;
		nameChange.Changed += OnNameChanged;
		qqChange.Changed += OnQQChanged;
		phoneChange.Changed += OnPhoneChanged;
	}

	public override void OnEnable() {
		base.OnEnable();
		// The form is refreshed from the manager before subscribing, so it shows the current state
		// even if no event fires.
		OnInfoChanged();
		OnMemberChanged();
		MatchManager.CreateInfoChanged += OnInfoChanged;
		MatchManager.MemberChanged += OnMemberChanged;
		MatchManager.CreateSuccess += OnCreateSuccess;
	}

	public override void OnDisable() {
		base.OnDisable();
		MatchManager.ClearCreate();
		inputName.text = string.Empty;
		inputQQ.text = string.Empty;
		inputPhone.text = string.Empty;
		inputWC.text = string.Empty;
		for(int i = 0; i < members.Length; i++) {
			members[i].Clear();
		}
		MatchManager.CreateInfoChanged -= OnInfoChanged;
		MatchManager.MemberChanged -= OnMemberChanged;
		MatchManager.CreateSuccess -= OnCreateSuccess;
	}

	protected override void OnClose(GameObject go) {
		base.OnClose(go);
		MatchManager.Leave(2);
	}

	void OnNameChanged(string src) {
		// CreateDetail.name must not be null, because Equals is called on it. The same holds for
		// qq, phone and wechat below.
		if (MatchManager.CreateDetail.name.Equals(src)) return;
		MatchManager.CreateDetail.name = src;
	}

	void OnQQChanged(string src) {
		if (MatchManager.CreateDetail.qq.Equals(src)) return;
		MatchManager.CreateDetail.qq = src;
	}

	void OnPhoneChanged(string src) {
		if (MatchManager.CreateDetail.phone.Equals(src)) return;
		MatchManager.CreateDetail.phone = src;
	}

	void OnWechatChanged(string src) {
		if (MatchManager.CreateDetail.wechat.Equals(src)) return;
		MatchManager.CreateDetail.wechat = src;
	}

	void OnConfirm(GameObject go) {
		// Checks run in order and stop at the first failure. First, name, inputQQ and phone are
		// required, while inputWC may be empty. Next, the name may have at most 6 characters, so a
		// 7-character name gives notice 804. Then the phone format is checked. Last, at least 4
		// members are needed.
		if (string.IsNullOrEmpty(inputName.text) || string.IsNullOrEmpty(inputQQ.text) || string.IsNullOrEmpty(inputPhone.text)) {
			Callboard.Show(765);
			return;
		}
		if (inputName.text.Length > 6) {
			Callboard.Show(804);
			return;
		}
		if (!Formatter.IsPhone(inputPhone.text)) {
			Callboard.Show(665);
			return;
		}
		// Count covers every node in CreateMember, including the first node, which OnMemberChanged
		// never puts in a slot.
		if (MatchManager.CreateMember.Count < 4) {
			Callboard.Show(30040);
			return;
		}
		MatchManager.CreateTeam();
	}

	void OnMember(GameObject go) {
		var member = go.GetComponent<MatchCommonMember>();
		if (member != null) {
			// Only an empty slot (RoleId -1 after Clear) opens the invite picker. Clicking a
			// filled slot does nothing.
			if (member.RoleId <= 0) {
				GiftPersonDialog.Show(GiftPersonDialog.Style.Invite_Match_Create);
			}
		}
	}

	void OnInfoChanged() {
		var dt = MatchManager.CreateDetail;
		inputName.text = dt.name;
		inputQQ.text = dt.qq;
		inputPhone.text = dt.phone;
		inputWC.text = dt.wechat;
	}

	/// <summary>
	/// Slots are filled starting from First.Next, so the first node is skipped. With five entries,
	/// slots 0 to 3 get entries 2 to 5. The break stops once the last slot is filled, and the loop
	/// below clears the remaining slots. First must not be null.
	/// </summary>
	void OnMemberChanged() {
		var members = MatchManager.CreateMember;
		int idx = 0;
		var node = members.First;
		while (node.Next != null) {
			var info = (node = node.Next).Value;
			this.members[idx++].Render(info);
			if (idx > this.members.Length - 1) break;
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
