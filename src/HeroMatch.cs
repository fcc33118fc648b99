/*
 * Shows the two league teams of a hero match side by side. HeroMatchWindow finds the pairing for
 * the current match status that contains the local team. It fills the left slots from the local
 * team's detail and requests the opposing team's detail, which arrives through an event and fills
 * the right slots. Each HeroMatchMember slot either shows one member (name, level, VIP, ready
 * flag, then head and rank textures loaded in a coroutine) or clears to an empty placeholder.
 * marshal and unmarshal keep the label and slot references in a ResourceHolder at fixed indices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using com.syvanex.society;
using com.syvanex.room;

public class HeroMatchMember : MonoBehaviour {

	public GameObject empty;
	public GameObject player;

	public UITexture head;
	public UITexture rank;

	public UILabel level;
	public UILabel pname;

	public VipLevel vip;

	public GameObject ready;
	public GameObject substitute;
	/// <summary>
	/// Assigned only when substitute is set, and Render reads it only inside the same null check.
	/// </summary>
	private UIButton substituteBtn;

	/// <summary>
	/// Member shown by the last Render; Clear resets it to null, which makes OnSubstitute do
	/// nothing.
	/// </summary>
	private LeagueMemberInfo playerData;

	protected void Awake() {
		if (substitute != null) {
			UIEventListener.Get(substitute).onClick += this.OnSubstitute;
			substituteBtn = substitute.GetComponent<UIButton>();
		}
	}

	private void OnSubstitute(GameObject go) {
		if (playerData != null) {
			GsServer.Instance.Send(new CsReplaceFighter(playerData.id));
		}
	}

	/// <summary>
	/// detail supplies the check-in list and the member order, and its first member counts as the
	/// team master. The substitute button appears only on the local side when the local user is
	/// that first member, and it is disabled on the local user's own slot.
	/// </summary>
	public void Render(LeagueMemberInfo data, ScLeagueTeamDetail detail, bool selfSide = false) {
		this.playerData = data;
		bool isReady = detail.checkinroles.Contains(data.id);
		if (substitute != null) {
			int userId = UserManager.GetUserId();
			bool amIMaster = detail.members.First.Value.id == userId;
			substituteBtn.isEnabled = !(data.id == userId);
			substitute.SetActive(amIMaster && selfSide);
		}
		empty.SetActive(false);
		player.SetActive(true);
		this.pname.text = data.name;
		// The first listed member's name is drawn in Colors.Hero and everyone else's in white.
		pname.color = data == detail.members.First.Value ? Colors.Hero : Color.white;
		this.level.text = string.Format("LV.{0}", data.rank);
		vip.SetLevel(data.viplevel, false);
		this.ready.SetActive(isReady);
		StartCoroutine(RenderTask(data.icon, data.rank));
	}

	public void Clear() {
		playerData = null;
		head.mainTexture = null;
		rank.mainTexture = null;
		level.text = pname.text = string.Empty;
		ready.SetActive(false);
		empty.SetActive(true);
		player.SetActive(false);
	}

	/// <summary>
	/// Waits one frame, then loads the head icon and then the rank icon from the current window's
	/// loader, assigning each texture once its load finishes; level is the member's rank value.
	/// </summary>
	private IEnumerator RenderTask(int icon, int level) {
		yield return 0;
		// icon
		string path = CsUserLogoMgr.instance.GetIconPath(icon);
		AssetLoader loader = WindowMgr.current.loader;
		yield return loader.Load(path, true);
		head.mainTexture = AssetLoader.getResource<Texture2D>(path);
		// rank
		path = CsRankMgr.instance.getRankIconPath(level);
		yield return loader.Load(path, true);
		rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}
}

public class HeroMatchWindow : Window, com.syvanex.io.IMarshalableBehavior {

	public const int MarshalId = 14;

	public UILabel gm_time;
	public UILabel ob_person;

	public UILabel team_left, team_right;

	public HeroMatchMember[] member_left;
	public HeroMatchMember[] member_right;

	public UIImageButton ready;

	/// <summary>
	/// Opposing team's members from the last OnOtherTeamDetail; reset to null in OnDisable.
	/// </summary>
	private LinkedList<LeagueMemberInfo> otherDetail;
	/// <summary>
	/// Opposing team id found in RenderTask; RenderSelfSide uses it to request that team's detail.
	/// </summary>
	private int otherID;

	public override void Awake() {
		base.Awake();
		foreach (HeroMatchMember each in member_left) {
			UIEventListener.Get(each.empty).onClick += this.OnLeftEmpty;
		}
		foreach (HeroMatchMember each in member_right) {
			UIEventListener.Get(each.empty).onClick += this.OnRightEmpty;
		}
	}

	/// <summary>
	/// Side 1 maps to the left slot array, so only a player on side 1 can invite from a left empty
	/// slot.
	/// </summary>
	private void OnLeftEmpty(GameObject go) {
		if (CurrentRoom.instance.selfSide == 1) {
			GiftPersonDialog.Show(GiftPersonDialog.Style.Invite_Match_Room);
		}
	}

	private void OnRightEmpty(GameObject go) {
		if (CurrentRoom.instance.selfSide == 2) {
			GiftPersonDialog.Show(GiftPersonDialog.Style.Invite_Match_Room);
		}
	}

	/// <summary>
	/// If the current status has no pairings, nothing is rendered. Otherwise the first pair
	/// containing the local team is used, and the local team's name always goes left. For example,
	/// with teamaid 7, teambid 9 and TeamId 9, otherID becomes 7 and the left label shows teamb. If
	/// no pair contains the team, otherID keeps its earlier value, but RenderSelfSide still runs.
	/// </summary>
	override protected IEnumerator RenderTask() {
		int status = MatchManager.CurStatus;
		LeagueMatchPairInfo[] pairInfos = null;
		if (!MatchManager.MatchPairs.TryGetValue(status, out pairInfos)) {
			yield break;
		}
		foreach (LeagueMatchPairInfo pair in pairInfos) {
			bool isSelfTeamA = pair.teamaid == MatchManager.TeamId;
			bool isSelfTeamB = pair.teambid == MatchManager.TeamId;
			if (!isSelfTeamA && !isSelfTeamB) {
				continue;
			}
			if (isSelfTeamA) {
				otherID = pair.teambid;
				team_left.text = pair.teama;
				team_right.text = pair.teamb;
			} else {
				otherID = pair.teamaid;
				team_left.text = pair.teamb;
				team_right.text = pair.teama;
			}
			gm_time.text = Formatter.ToHourDate(pair.starttime);
			break;
		}
		RenderSelfSide();
	}

	/// <summary>
	/// The opposing detail comes back through OtherLeagueTeamDetail to OnOtherTeamDetail. Because
	/// DetailChanged also calls this method, every local change requests the other team again.
	/// </summary>
	private void RenderSelfSide() {
		LinkedList<LeagueMemberInfo> players = MatchManager.Detail.members;
		RenderMember(member_left, players, MatchManager.Detail, true);
		MatchManager.GetLeagueTeamDetail(otherID);
	}

	/// <summary>
	/// Paired with the removals in OnDisable, so events only reach an enabled window.
	/// </summary>
	public void OnEnable() {
		MatchManager.OtherLeagueTeamDetail += OnOtherTeamDetail;
		MatchManager.DetailChanged += this.RenderSelfSide;
	}

	public override void OnDisable() {
		base.OnDisable();
		otherDetail = null;
		MatchManager.OtherLeagueTeamDetail -= OnOtherTeamDetail;
		MatchManager.DetailChanged -= this.RenderSelfSide;
	}

	private void OnOtherTeamDetail(ScLeagueTeamDetail detail) {
		otherDetail = detail.members;
		// selfSide is left false, so the right slots never show substitute buttons.
		RenderMember(member_right, otherDetail, detail);
	}

	/// <summary>
	/// Fills slots in list order, then clears the remaining ones. For example, 3 players and 5
	/// slots render slots 0 to 2 and clear slots 3 and 4. players must not outnumber the slots.
	/// </summary>
	private static void RenderMember(HeroMatchMember[] members, LinkedList<LeagueMemberInfo> players, ScLeagueTeamDetail detail, bool selfSide = false) {
		int i = 0;
		for (var player = players.First; player != null; player = player.Next) {
			members[i++].Render(player.Value, detail, selfSide);
		}
		while (i < members.Length) {
			members[i++].Clear();
		}
	}

	/// <summary>
	/// Layout of 13 references: 0 is gm_time, 1 and 2 are the team labels, 3 to 7 are the left
	/// slots and 8 to 12 are the right slots. unmarshal reads the same indices, so both methods
	/// must change together. Each member array needs at least 5 entries. Nothing is written to the
	/// stream.
	/// </summary>
	public new com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream os) {
		ResourceHolder holder = GetComponent<ResourceHolder>();
		if (holder == null) {
			holder = gameObject.AddComponent<ResourceHolder>();
		}
		holder.holdedResource = new UnityEngine.Object[13];
		holder.holdedResource[0] = gm_time;
		holder.holdedResource[1] = team_left;
		holder.holdedResource[2] = team_right;
		for (int i = 0; i < 5; ++i) {
			holder.holdedResource[3 + i] = member_left[i];
		}
		for (int i = 0, j = 8; i < 5; ++i, ++j) {
			holder.holdedResource[j] = member_right[i];
		}
		this.navigation = "Main";
		this.childWindow = true;
		return os;
	}

	/// <summary>
	/// Without a holder the fields stay as they are; otherwise both member arrays are rebuilt with
	/// exactly 5 slots.
	/// </summary>
	public new com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream os) {
		ResourceHolder resHolder = GetComponent<ResourceHolder>();
		if (resHolder == null) {
			return os;
		}

		gm_time = (UILabel)resHolder.holdedResource[0];
		team_left = (UILabel)resHolder.holdedResource[1];
		team_right = (UILabel)resHolder.holdedResource[2];
		member_left = new HeroMatchMember[5];
		member_right = new HeroMatchMember[5];
		int i = 3;
		for (int j = 0; j < 5; ++j) {
			member_left[j] = (HeroMatchMember)resHolder.holdedResource[i++];
		}
		for (int j = 0; j < 5; ++j) {
			member_right[j] = (HeroMatchMember)resHolder.holdedResource[i++];
		}
		return os;
	}
}
