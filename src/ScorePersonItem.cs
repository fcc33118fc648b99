/*
 * Fills one player row of a score list, with optional widgets: death mark, VIP level,
 * zombie/hunter badge, hider/seeker icon, kill stats, relive count, score, name, server name and
 * head icon. The data overload of Render stores the player for voting, sets everything
 * synchronously, colours the texts through GetColor and then waits for the head icon to load. The
 * side-only overload just clears the row. Optional references are null-checked, so rows without
 * them still render. Clear resets text, textures, vote state and badges, and runs on disable and
 * through Fix.
 */
using client;
using client.data;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class ScorePersonItem : MonoBehaviour
{
	private const string BG_Dead = "BG_ScoreList_Death";
	private const string BG_Red = "BG_ScoreList_Red";
	private const string BG_Blue = "BG_ScoreList_Blue";
	private const string BG_Cyan = "BG_ScoreList_Green";
	private const string BG_Yellow = "BG_ScoreList_Yellow";
	private const string BG_Biochem = "BG_ScoreList_Zombie";

	public UITexture head;
	public UILabel playerName;
	public VipLevel vip;
	public UITexture rank;
	public UILabel score;
	public UILabel states;
	public GameObject vote;
	public UISprite infection;
	public UISprite bg;
	public UISprite dead;
	public UILabel relive;
	public UISprite hider_seeker;

    /// <summary>
    /// Not serialized. Awake looks for a child named Server and leaves this null when there is
    /// none.
    /// </summary>
    private UILabel server;
    private PlayerData playerData;
    private bool voteEnable;

    protected void Awake()
    {
		if (vote != null)
		{
	        UIEventListener.Get(vote).onClick += OnVote;
	        vote.SetActive(false);
		}
		Transform serverTfm = transform.FindChild("Server");
		if (serverTfm != null)
		{
			server = serverTfm.GetComponent<UILabel>();
		}
		if (dead != null)
		{
            dead.gameObject.SetActive(false);
		}
        if (infection != null)
        {
            infection.gameObject.SetActive(false);
        }
		if (vip != null)
		{
			vip.gameObject.SetActive(false);
		}
		playerName.text = score.text = states.text = string.Empty;
		rank.gameObject.SetActive(false);
    }

	/// <summary>
	/// Empty slot: it only clears, ignoring loader and side.
	/// </summary>
	public IEnumerator Render(AssetLoader loader, int side)
    {
        Clear();
        yield break;
    }

	/// <summary>
	/// data must be non-null. The dead mark shows only for players who have joined and are not
	/// alive.
	/// </summary>
	public IEnumerator Render(AssetLoader loader, PlayerData data, int side)
    {
		playerData = data;
        bool alive = data.Alive;

		if (dead != null)
		{
	        dead.gameObject.SetActive(!alive && data.joined);
		}
		if (vip != null)
		{
			// The VIP level falls back to 0 when the room has no entry for the role id.
			BattleSidePlayer user = CurrentRoom.instance.getUserInfo(data.roleid);
			vip.SetLevel(user != null ? user.playerInfo.prop.vipstatus : 0, false, false);
		}
        if (infection != null)
        {
            // Zombies keep their badge even when dead, while the hunter badge needs the player
            // alive.
            if (data.IsZombie)
            {
                infection.gameObject.SetActive(true);
                infection.spriteName = data.IsMatrix ? "Icon_Mother2" : "Icon_Infection";
            }
            else if (alive && data.IsHunter)
            {
                infection.gameObject.SetActive(true);
                infection.spriteName = "Icon_Hero2";
            }
            else
            {
                infection.gameObject.SetActive(false);
            }
        }
		// Outside hide-seek mode the icon is left untouched here, so it keeps the hidden state
		// Clear gave it.
		if (hider_seeker != null && DataPool.IsHideSeek)
		{
			hider_seeker.gameObject.SetActive(data.joined);
			hider_seeker.spriteName = HideSeek.Contain(data.roleid) ? "Icon_Hider" : "Icon_Seeker";
		}
		// PvE shows kills only; other modes show kills/deaths, e.g. 7/3.
		if (DataPool.IsPvEMode)
		{
			states.text = data.killnum.ToString(CultureInfo.InvariantCulture);
		}
		else
		{
			states.text = string.Format("{0}/{1}", data.killnum, data.deathtimes);
		}
		if (relive != null)
		{
			// A dead player counts one fewer, floored at zero. With deathtimes 3 it shows 2 when
			// dead and 3 when alive; with deathtimes 0 it shows 0.
			int relives = data.deathtimes;
			if (!data.Alive)
			{
				relives = Mathf.Max(0, data.deathtimes - 1);
			}
			relive.text = relives.ToString(CultureInfo.InvariantCulture);
		}
		// In vote mode the score stays blank so the vote button stands alone; EnableVote blanks it
		// as well.
		score.text = voteEnable ? string.Empty : data.score.ToString(CultureInfo.InvariantCulture);
        playerName.text = data.name;

		if (server != null)
		{
			// A server name appears only online, only for other players, and only when they are on
			// a different server from the local user.
			if (Status.online && !UserManager.isOwner(data.roleid))
			{
				int serverid = CurrentRoom.instance.GetPlayerServerId(data.roleid);
				server.text = UserManager.IsSameServer(serverid) ? string.Empty : GameData.instance.GetServerName(serverid);
			}
			else
			{
				server.text = string.Empty;
			}
		}

		// Score, kill stats and name share one colour from GetColor.
		Color color = GetColor(data);
		score.color = states.color = playerName.color = color;

        string path = CsUserLogoMgr.instance.GetIconPath(data.head);
        yield return loader.Load(path, true, true);
        head.mainTexture = AssetLoader.getResource<Texture2D>(path);
		NGUITools.SetActive(head.gameObject, true);
    }

	/// <summary>
	/// Refuses rows with no player and the owner's own row. voteEnable is set only when a vote
	/// button exists, so otherwise Render keeps showing the score.
	/// </summary>
	public void EnableVote()
	{
		if (playerData == null || UserManager.isOwner(playerData.roleid))
		{
			return;
		}

		if(vote!=null)
		{
			voteEnable=true;
			vote.gameObject.SetActive(true);
			score.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Priority order: solo mode gets cyan; hide mode gets blue or red by side; then, with data,
	/// biochem or PvE picks zombie or yellow, a joined dead player gets the death background, and
	/// otherwise the side decides; without data the slot side decides. Any unmatched case gets the
	/// death background. Example: a live SIDE_BISH player in a team mode gets BG_Yellow.
	/// </summary>
	static private string GetBG(PlayerData data, int side)
	{
		int mode = DataPool.GameMode;
		
		if (Judger.IsAlone(mode))
		{
			return BG_Cyan;
		}
	
		if (Judger.IsHide(mode))
		{
			return data != null && data.side == PlayerManager.SIDE_BLUE ? BG_Blue : BG_Red;
		}
		
		if (data != null)
		{
			if (Judger.IsBiochemistry(mode))
			{
				return data.IsZombie ? BG_Biochem : BG_Yellow;
			}
		
			if (Judger.IsPvE(mode))
			{
				return data.IsZombie ? BG_Biochem : BG_Yellow;
			}
			
			if (!data.Alive && data.joined)
			{
				return BG_Dead;
			}

			switch (data.side)
			{
			case PlayerManager.SIDE_BLUE:
				return BG_Blue;
			case PlayerManager.SIDE_RED:
				return BG_Red;
			case PlayerManager.SIDE_BISH:
				return BG_Yellow;
			}
		}
		else
		{
			if (Judger.IsBiochemistry(mode))
			{
				return BG_Biochem;
			}
			
			if (Judger.IsPvE(mode))
			{
				return BG_Biochem;
			}
			
			switch (side)
			{
			case PlayerManager.SIDE_BLUE:
				return BG_Blue;
			case PlayerManager.SIDE_RED:
				return BG_Red;
			}
		}
	
		return BG_Dead;
	}
	
	/// <summary>
	/// In solo mode the colours swap: the player for whom DataPool.IsHero holds gets
	/// Colors.Alliance and everyone else gets Colors.Hero. Otherwise that player always gets
	/// Colors.Hero. Then biochem picks zombie or human, a joined dead player gets grey, and the
	/// rest get their side colour.
	/// </summary>
	static private Color GetColor(PlayerData data)
	{
		bool IsHero = DataPool.IsHero(data.roleid);
		int mode = DataPool.GameMode;
		
		if (Judger.IsAlone(mode))
		{
			return IsHero ? Colors.Alliance : Colors.Hero;
		}
		
		if (IsHero)
		{
			return Colors.Hero;
		}
		
		if (Judger.IsBiochemistry(mode))
		{
			return DataPool.IsZombie(data.roleid) ?  Colors.Zombie : Colors.Human;
		}
	
	  	if (!data.Alive && data.joined)
		{
			return Color.gray;
		}
		
		return Colors.GetSideColor(data.side);
	}

  	protected void OnDisable()
	{
		Clear();
	}

	public void Fix()
	{
		Clear();
	}

	/// <summary>
	/// Also drops playerData and voteEnable, so a reused row starts with voting off and shows the
	/// score on its next Render.
	/// </summary>
	protected void Clear()
	{
		states.text = score.text = playerName.text = string.Empty;
		if (relive != null)
		{
			relive.text = string.Empty;
		}
		if (server != null)
		{
			server.text = string.Empty;
		}
		head.mainTexture = rank.mainTexture = null;

		playerData = null;
		voteEnable = false;

		if (dead != null)
		{
            dead.gameObject.SetActive(false);
		}
        if (infection != null)
        {
            infection.gameObject.SetActive(false);
        }

		if (vote != null)
		{
			vote.gameObject.SetActive(false);
		}
		if (vip != null)
		{
			vip.gameObject.SetActive(false);
		}
		if (hider_seeker != null)
		{
			hider_seeker.gameObject.SetActive(false);
		}
	}
    
    private void OnVote(GameObject go)
    {
		if(playerData!=null)
		{
			VoteReasonDlg.Roleid=playerData.roleid;
			DialogMgr.Load("VoteReason",false);
		}
    }
}
