/*
 * Invitation dialog. The static Show stores the invite type and the inviting player in static
 * fields and then loads "LeagueInvite"; OnEnable and OnShowDialog read those fields. Confirm calls
 * MatchManager.AcceptInvite with -1 and closing calls it with -2. The dialog hides and clears
 * itself when MatchManager raises AcceptSucess.
 */
using System;
using System.Collections;
using UnityEngine;

public class MatchCreateRequest : CloseDialog {
	public UILabel Name;
	public UITexture Head;
	public UITexture Rank;
	public UILabel Content;
	public GameObject confirm;

	/// <summary>
	/// These are static so Show can set them before any dialog instance exists, and each call to
	/// Show overwrites the previous values.
	/// </summary>
	static int Type;
	static int roleId;
	static string roleName;
	static int headId;
	static int rankId;

	public override void Awake() {
		base.Awake();
		InitLoader();
		UIEventListener.Get(confirm).onClick += OnConfirm;
	}

	public static void Show(int type, int roleid, string rolename, int head, int rank) {
		Type = type;
		roleId = roleid;
		roleName = rolename;
		headId = head;
		rankId = rank;
		DialogMgr.Load("LeagueInvite");
	}

	/// <summary>
	/// Closing the dialog without confirming still reports to MatchManager, using -2 in place of
	/// the -1 that confirm sends.
	/// </summary>
	protected override void OnClose(GameObject go) {
		base.OnClose(go);
		MatchManager.AcceptInvite(Type, roleId, -2);
	}

	public override void OnEnable() {
		base.OnEnable();
		// Types 1, 2 and 3 each pick their own text. Any other type leaves Content showing
		// whatever it held before.
		switch(Type) {
		case 2:
			Content.text = TextPool.Get(785);
			break;
		case 1:
			Content.text = TextPool.Get(786);
			break;
		case 3:
			Content.text = TextPool.Get(787);
			break;
		}
		// Subscribed on enable and removed on disable, so only a visible dialog reacts when an
		// accept succeeds.
		MatchManager.AcceptSucess += OnAcceptSucess;
	}

	public override void OnDisable() {
		base.OnDisable();
		MatchManager.AcceptSucess -= OnAcceptSucess;
		Name.text = string.Empty;
		Head.mainTexture = null;
		Rank.mainTexture = null;
	}

	public void OnShowDialog() {
		Name.text = roleName;
		StartCoroutine(RenderTask());
	}

	void OnAcceptSucess() {
		DialogMgr.HideAndClear(this);
	}

	void OnConfirm(GameObject go) {
		MatchManager.AcceptInvite(Type, roleId, -1);
	}

	IEnumerator RenderTask() {
		string path = CsUserLogoMgr.instance.GetIconPath(headId);
		yield return loader.Load(path, true, true);
		Head.mainTexture = AssetLoader.getResource<Texture2D>(path);
		path = CsRankMgr.instance.getRankIconPath(rankId);
		yield return loader.Load(path, true, true);
		Rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}
}
