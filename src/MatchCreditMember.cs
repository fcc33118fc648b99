/*
 * MatchPlayerInfo is a plain record for one player, and MatchCreditMember shows one in a slot.
 * Callers set Data and then run Render as a coroutine. Render fills the medal count, name and VIP
 * status, then loads the avatar and the rank icon in turn. When Data is null the slot shows
 * NoPlayer, and clicking it opens the room invite picker.
 */
using System.Collections;
using UnityEngine;

public class MatchPlayerInfo
{
	public int roleid;
	public int rank;
	public string name;
	public int iconid;
	/// <summary>
	/// The medal count shown in the slot is taken from UserManager.GetMetalCount applied to this
	/// dictionary.
	/// </summary>
	public System.Collections.Generic.Dictionary<int, int> medals;
	public int vipstatus;
}

public class MatchCreditMember
	: MonoBehaviour
{
	public GameObject	NoPlayer;
	public PlayerCard	player;
	public MedalStatics medalStatics;

	public MatchPlayerInfo Data { get; set; }

	protected void Awake() {
		UIEventListener.Get(gameObject).onClick += Invite;
	}

	/// <summary>
	/// Disabling resets Data to null, so when the slot is re-enabled it counts as empty until new
	/// data is set.
	/// </summary>
	protected void OnDisable() {
		Clear();
	}

	protected void OnEnable() {
	}

	IEnumerator RenderRank() {
		yield return 0;
		var rank = Rank;
		var path = CsRankMgr.instance.getRankIconPath(rank);
		AssetLoader loader = WindowMgr.current.loader;
		yield return loader.Load(path, true, true);
		player.rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}

	public void Clear() {
		player.gameObject.SetActive(false);
		NoPlayer.gameObject.SetActive(true);
		Data = null;
	}

	public IEnumerator Render() {
		// Null Data switches the slot to its empty look and ends the coroutine without loading
		// anything.
		if (Data == null) {
			Clear();
			yield break;
		}
		medalStatics.SetCount(UserManager.GetMetalCount(Data.medals));
		player.gameObject.SetActive(true);
		NoPlayer.gameObject.SetActive(false);
		player.playerName.text = Data.name;
		RenderVIPStatus(Data.vipstatus);
		var path = CsUserLogoMgr.instance.GetIconPath(Data.iconid);
		AssetLoader loader = WindowMgr.current.loader;
		yield return loader.Load(path, true, true);
		var texture = AssetLoader.getResource<Texture2D>(path);
		player.head.mainTexture = texture;
		NGUITools.SetActive(player.head.gameObject, true);

		var rank = Rank;
		path = CsRankMgr.instance.getRankIconPath(rank);
		// The loader is fetched again after the yield, so the second load uses whichever window is
		// current at that moment.
		loader = WindowMgr.current.loader;
		yield return loader.Load(path, true, true);
		texture = AssetLoader.getResource<Texture2D>(path);
		player.rank.mainTexture = texture;
		NGUITools.SetActive(player.rank.gameObject, true);
	}

	/// <summary>
	/// For the local player with a pro record, the rank comes from UserManager.userInfo.pro. In
	/// every other case it comes from Data.rank.
	/// </summary>
	int Rank {
		get {
			return UserManager.isOwner(Data.roleid) && UserManager.userInfo.pro != null ? UserManager.userInfo.pro.rank : Data.rank;
		}
	}
	void Invite(GameObject sender) {
		if (Data == null) {
			GiftPersonDialog.Show(GiftPersonDialog.Style.Invite_Match_Room);
		}
	}
	void RenderVIPStatus(int vipStatus) {
		if (player.vipLevel != null) {
			player.vipLevel.SetLevel(vipStatus, false, true);
		}
	}
}
