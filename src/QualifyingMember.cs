/*
 * Draws one team slot of the ranking room from a RankPlayerInfo. SetDataSource stores the player,
 * and Render, run as a coroutine, fills the card in order. That order is creator mark, medal
 * count, tier background, name and VIP level, then head and rank icons loaded one after the other.
 * With no player, or after Clear, the card is hidden and the NoPlayer object is shown. While
 * enabled, the slot listens for rank changes and reloads only the rank icon when it holds the
 * local user.
 */
using System.Collections;
using com.syvanex.fight;
using UnityEngine;

public class QualifyingMember : MonoBehaviour
{
    public GameObject NoPlayer;

	public PlayerCard player;
	
	public MedalStatics medalStatics;
	
	public TierBG bg;
	
	private RankPlayerInfo mData;

	public void SetDataSource(RankPlayerInfo data)
	{
		mData = data;
	}

	public void OnDisable()
	{
		Clear();
		UserManager.RankChange -= OnRankChanged;
	}
	
	public void OnEnable()
	{
		UserManager.RankChange += OnRankChanged;
	}

	/// <summary>
	/// Only the local user's slot reacts, matching the Rank property, which reads the profile only
	/// for that user.
	/// </summary>
	void OnRankChanged()
	{
		if (mData != null && UserManager.isOwner(mData.roleid))
		{
			StartCoroutine(RenderRank());
		}
	}

	IEnumerator RenderRank()
	{
		// Waits one frame before reading Rank.
		yield return 0;
		int rank= Rank;
		string path = CsRankMgr.instance.getRankIconPath(rank);
		AssetLoader loader = WindowMgr.current.loader;
		yield return loader.Load(path);
		player.rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}

	/// <summary>
	/// OnDisable also calls this, so a disabled slot loses its player data and must be given it
	/// again before rendering.
	/// </summary>
	public void Clear(AssetLoader loader = null)
	{
		NGUITools.SetActive(player.ownerState.gameObject, false);
		player.gameObject.SetActive(false);
        NoPlayer.SetActive(true);
		mData = null;
		if (bg != null)
		{
			bg.Clear();
		}
	}

    public IEnumerator Render()
	{
		AssetLoader loader = WindowMgr.current.loader;
        if (null == mData)
		{
			Clear(loader);
			yield break;
		}

		// 创建者标志
		bool isOwner = RankManager.IsOwner(mData.roleid);
		// The creator mark uses RankManager.IsOwner on the slot's player, while Rank uses
		// UserManager.isOwner.
		if (isOwner)
		{
			player.ownerState.spriteName = "Icon_RoomCreator";
			NGUITools.SetActive(player.ownerState.gameObject, true);
		}
		else
		{
			NGUITools.SetActive(player.ownerState.gameObject, false);
		}
		
		// 勋章
		medalStatics.SetCount(UserManager.GetMetalCount(mData.medals));
		player.gameObject.SetActive(true);
        NoPlayer.SetActive(false);
		
		// 背景
		if (bg != null)
		{
			// The background tier is chosen from the player's rank points, not from rank.
			bg.Render(GameData.instance.GetTierByScore(mData.rankpoint), loader);
		}

        // 玩家名
		player.playerName.text = mData.name;

        // VIP标志
		RenderVIPStatus(mData.vipstatus);

		// 头像
		string path = CsUserLogoMgr.instance.GetIconPath(mData.iconid);
		yield return loader.Load(path);		
		Texture2D texture = AssetLoader.getResource<Texture2D>(path);
		player.head.mainTexture = texture;

		// 等级
		player.level.text = "LV." + mData.rank;
		NGUITools.SetActive(player.head.gameObject, true);

		// 阶位icon		
		int rank = Rank;
		path = CsRankMgr.instance.getRankIconPath(rank);
		yield return loader.Load(path);
		texture = AssetLoader.getResource<Texture2D>(path);
		player.rank.mainTexture = texture;
		NGUITools.SetActive(player.rank.gameObject, true);
	}

	/// <summary>
	/// For the local user with a loaded profile, the profile rank is used instead of mData.rank;
	/// all other players use mData.rank.
	/// </summary>
	private int Rank
    {
		get
		{
			return UserManager.isOwner(mData.roleid) && UserManager.userInfo.pro != null ? UserManager.userInfo.pro.rank : mData.rank;
		}
	}

    public void Awake()
	{
		UIEventListener.Get(gameObject).onClick += Invite;
		// When no TierBG was assigned, one is added to the child named Background. It is set to
		// the Middle type and bound to that child's UITexture, whose texture is cleared.
		if (bg == null)
		{
			Transform child = transform.FindChild("Background");
			bg = child.gameObject.AddComponent<TierBG>();
			bg.type = TierBG.Type.Middle;
			bg.texture = child.GetComponent<UITexture>();
			bg.texture.mainTexture = null;
		}
		if (bg != null)
		{
			bg.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Clicking a filled slot opens BattleRoomDialog for that player unless it is the local user.
	/// Clicking an empty slot opens the invite dialog when RankManager.CanInvited allows it.
	/// </summary>
	private void Invite(GameObject sender)
	{
		if (mData != null)
		{
			if (mData.roleid != UserManager.GetUserId())
			{
				BattleRoomDialog modal = (BattleRoomDialog)DialogMgr.Load("BattleRoomDialog");
				if (modal != null)
				{
					modal.SetTarget(mData.roleid, true,-1);
				}
			}
		}
		else
		{
			if (RankManager.CanInvited)
			{
				GiftPersonDialog.Show(GiftPersonDialog.Style.Invite_Rank);
			}
		}
	}

    void RenderVIPStatus(int vipStatus)
    {
        if (player.vipLevel != null)
        {
            player.vipLevel.SetLevel(vipStatus, false);
        }
    }
}
