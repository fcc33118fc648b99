/*
 * A member slot that shows either a player or an empty placeholder. Render stores the info, fills
 * the name, level and VIP level, and starts a coroutine that loads the avatar and then the rank
 * icon through the current window's loader. Clear shows the placeholder and drops the info.
 */
using System.Collections;
using com.syvanex.society;
using UnityEngine;

public class MatchCommonMember : MonoBehaviour {
	public GameObject nonPlayer;
	public GameObject playerInfo;
	public UITexture head;
	public UITexture rank;
	public UILabel mname;
	public UILabel level;
	public VipLevel vip;
	public LeagueMemberInfo Info {
		get;
		private set;
	}

	public int RoleId {
		get {
			// An empty slot returns -1, so callers test for a value of zero or less to find free
			// slots.
			return Info != null ? Info.id : -1;
		}
	}

	/// <summary>
	/// Disabling clears the slot, so a reused slot never shows the last player.
	/// </summary>
	protected void OnDisable() {
		Clear();
	}

	public void Render(LeagueMemberInfo info) {
		Info = info;
		playerInfo.SetActive(true);
		if (nonPlayer != null) {
			nonPlayer.SetActive(false);
		}
		mname.text = info.name;
		level.text = string.Format("LV.{0}", info.rank);
		vip.SetLevel(info.viplevel);
		StartCoroutine(RenderTask());
	}

	public void Clear() {
		playerInfo.SetActive(false);
		if (nonPlayer != null) {
			nonPlayer.SetActive(true);
		}
		head.mainTexture = null;
		rank.mainTexture = null;
		mname.text = level.text = string.Empty;
		vip.SetLevel(0);
		Info = null;
	}

	IEnumerator RenderTask() {
		string path = CsUserLogoMgr.instance.GetIconPath(Info.icon);
		AssetLoader loader = WindowMgr.current.loader;
		// The rank icon is loaded only after the avatar has finished loading.
		yield return loader.Load(path, true, true);
		head.mainTexture = AssetLoader.getResource<Texture2D>(path);
		path = CsRankMgr.instance.getRankIconPath(Info.rank);
		yield return loader.Load(path, true, true);
		rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}
}
