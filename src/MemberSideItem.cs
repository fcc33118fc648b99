/*
 * One player slot of a room side. When player is null, Render shows an empty slot with an add
 * button and resets roleid and serverid to -1. Otherwise it fills the card (owner icon, medals,
 * name, level, VIP, tier background, ready and month card) and then loads the head and rank icons.
 * While enabled, it listens for rank changes and refreshes the level and rank icon when the slot
 * shows the local user.
 */
using UnityEngine;
using System.Collections;

public class MemberSideItem : MonoBehaviour {

	public TeamChatMessage chatObject;
	public UIImageButton addPlayer;
	public PlayerCard playerCard;
	public MedalStatics medalGroup;

	public TierBG bg;

	internal static readonly Color grayColor = new Color(0.39f, 0.39f, 0.39f, 1);

	/// <summary>
	/// -1 while the slot is empty.
	/// </summary>
	public int roleid { get; private set; }
	public int serverid { get; private set; }

	/// <summary>
	/// Only when no TierBG is assigned: adds a small TierBG to a Background child that has a
	/// UITexture and clears that texture until Render fills it.
	/// </summary>
	public void Awake() {
		if (bg == null) {
			Transform t =base.transform.FindChild("Background");
			if (t != null) {
				UITexture texture = t.GetComponent<UITexture>();
				if (texture != null) {
					this.bg = t.gameObject.AddComponent<TierBG>();
					this.bg.type = TierBG.Type.Small;
					this.bg.texture = texture;
					this.bg.texture.mainTexture = null;
				}
			}
		}
	}

	/// <summary>
	/// The chat bubble is hidden both on enable and on disable.
	/// </summary>
	public void OnEnable() {
		UserManager.RankChange += OnRankChanged;
		if (chatObject != null) {
			chatObject.gameObject.SetActive(false);
		}
	}

	public void OnDisable() {
		UserManager.RankChange -= OnRankChanged;
		if (chatObject != null && chatObject.gameObject != null) {
			chatObject.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Only reacts for the slot showing the local user, and takes the rank from
	/// UserManager.userInfo.pro.
	/// </summary>
	private void OnRankChanged() {
		if (UserManager.isOwner(roleid) && UserManager.userInfo.pro != null) {
			StartCoroutine(RenderRank(UserManager.userInfo.pro.rank));
		}
	}

	/// <summary>
	/// An IEnumerator, so callers must run it as a coroutine for the icon loads to happen.
	/// </summary>
	public IEnumerator Render(BattleSidePlayer player) {
		AssetLoader loader = WindowMgr.current.loader;
		if (player == null) {
			playerCard.rank.mainTexture = null;
			playerCard.head.mainTexture = null;
			NGUITools.SetActive(playerCard.gameObject, false);
			NGUITools.SetActive(addPlayer.gameObject, true);
			roleid = -1;
			serverid = -1;
			if (this.bg != null) {
				this.bg.Clear();
			}
			yield break;
		}
		roleid = player.roleid;
		serverid = player.playerInfo.serverid;
		bool isOwner = CurrentRoom.instance.isOwner(player.roleid);
		if (isOwner) {
			playerCard.ownerState.spriteName = "Icon_RoomCreator";
			NGUITools.SetActive(playerCard.ownerState.gameObject, true);
		} else if (CurrentRoom.instance.CanInvited(player.roleid)) {
			playerCard.ownerState.spriteName = "Icon_assistant";
			NGUITools.SetActive(playerCard.ownerState.gameObject, false);
		} else {
			NGUITools.SetActive(playerCard.ownerState.gameObject, false);
		}

		this.medalGroup.gameObject.SetActive(true);
		this.medalGroup.SetCount(UserManager.GetMetalCount(player.playerInfo.prop.medals));

		playerCard.gameObject.SetActive(true);
		addPlayer.gameObject.SetActive(false);
		playerCard.playerName.gameObject.SetActive(true);
		playerCard.playerName.text = player.playerInfo.prop.name;
        // The local user's name is drawn in Colors.Hero.
        playerCard.playerName.color = UserManager.isOwner(player.roleid) ? Colors.Hero : Color.white;
		playerCard.level.text = string.Format("LV.{0}", player.playerInfo.prop.rank);
		playerCard.vipLevel.SetLevel(player.playerInfo.prop.vipstatus, false, true);

		if (this.bg != null) {
			// The background tier is derived from the player's rankpoint.
			this.bg.Render(GameData.instance.GetTierByScore(player.playerInfo.rankpoint), loader);
		}

		bool ready = CurrentRoom.instance.isReady(player.playerInfo);
		playerCard.ready.gameObject.SetActive(ready);
		if(playerCard.monthCard != null)
			playerCard.monthCard.SetActive(player.playerInfo.prop.monthcard > 0);

		// 渲染头像
		string path = CsUserLogoMgr.instance.GetIconPath(player.playerInfo.prop.iconid);
		yield return loader.Load(path, true);
		Texture2D texture = AssetLoader.getResource<Texture2D>(path);
		playerCard.head.mainTexture = texture;
		NGUITools.SetActive(playerCard.head.gameObject, true);
		
		// 渲染段位
		int rank = UserManager.isOwner(player.roleid) && UserManager.userInfo.pro != null ? UserManager.userInfo.pro.rank : player.playerInfo.prop.rank;
		path = CsRankMgr.instance.getRankIconPath(rank);
		yield return loader.Load(path, true);
		texture = AssetLoader.getResource<Texture2D>(path);
		playerCard.rank.mainTexture = texture;
		NGUITools.SetActive(playerCard.rank.gameObject, true);
	}

	/// <summary>
	/// Waits one frame, then updates the level label and loads the matching rank icon.
	/// </summary>
	private IEnumerator RenderRank(int rank) {
		yield return 0;
		playerCard.level.text = string.Format("LV.{0}", rank);
		string path = CsRankMgr.instance.getRankIconPath(rank);
		AssetLoader loader = WindowMgr.current.loader;
		yield return loader.Load(path, true);
		playerCard.rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}
}
