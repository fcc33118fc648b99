/*
 * Renders one player row of a scoreboard: background, dead marker, zombie/hunter badge,
 * kills/deaths, score and name, then head and rank icons loaded through an AssetLoader.
 * SetDataSource must come before Render, which reads the stored PlayerData and runs as a
 * coroutine. Voting swaps the score label for a vote button. voteEnable survives Clear, so the
 * swap persists across RenderBG, and it is reset only when the row is disabled. OnVote hands the
 * row's role id to the VoteReason dialog.
 */
using client;
using client.data;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class KillLine : MonoBehaviour
{
	private const string BG_Dead = "BG_ScoreList_Death";
	private const string BG_Red = "BG_ScoreList_Red";
	private const string BG_Blue = "BG_ScoreList_Blue";
	private const string BG_Cyan = "BG_ScoreList_Green";
	private const string BG_Yellow = "BG_ScoreList_Yellow";
	private const string BG_Biochem = "BG_ScoreList_Zombie";
	
	public UITexture head;
	public UILabel playerName;
	public UITexture rank;
	public UILabel score;
	public UILabel states;
	public GameObject vote;
	public UISprite infection;
	public UISprite bg;
	public UISprite dead;
	
	private PlayerData playerData;
	private bool voteEnable;
	
	/// <summary>
	/// Priority order: a missing or dead player gets the death background; then biochem mode picks
	/// zombie or yellow; then solo mode gets cyan; only then does the side decide. Example: a live
	/// red-side player in a team mode falls through to GetBG(int) and gets BG_Red, unless
	/// DataPool.IsBiochemMode holds there.
	/// </summary>
	static private string GetBG(PlayerData data)
	{
		if (data == null || !data.Alive)
		{
			return BG_Dead;
		}
		
		int mode = DataPool.GameMode;
		
		if (Judger.IsBiochemistry(mode))
		{
			return data.IsZombie ? BG_Biochem : BG_Yellow;
		}
		
		if (Judger.IsAlone(mode))
		{
			return BG_Cyan;
		}
		
		return GetBG(data.side);
	}
	
	/// <summary>
	/// Used for empty rows via RenderBG. In biochem mode every side maps to the death background,
	/// and so does any unknown side.
	/// </summary>
	static private string GetBG(int side)
	{
		if (DataPool.IsBiochemMode)
		{
			return BG_Dead;
		}
		
		switch (side)
		{
		case PlayerManager.SIDE_BLUE:
			return BG_Blue;
		case PlayerManager.SIDE_RED:
			return BG_Red;
		case PlayerManager.SIDE_BISH:
			return BG_Yellow;
		default:
			return BG_Dead;
		}
	}
	
	public void Awake()
	{
		UIEventListener.Get(vote).onClick += OnVote;
		vote.SetActive(false);
		voteEnable = false;
		infection.gameObject.SetActive(false);
	}

	public void SetDataSource(PlayerData dataSource)
	{
		playerData = dataSource;
	}
	
	/// <summary>
	/// Requires SetDataSource first, because playerData is dereferenced directly. Text and flags
	/// are set synchronously, then each icon's texture is assigned only after its load yields, so
	/// the head icon appears before the rank icon.
	/// </summary>
	public IEnumerator Render(AssetLoader loader)
	{
		bool alive = playerData.Alive;
		
		bg.spriteName = GetBG(playerData);
		NGUITools.SetActive(dead.gameObject, !alive);
		// Reset before re-deciding, so a reused row doesn't keep the previous player's badge; dead
		// players never get one.
		infection.gameObject.SetActive(false);
		
		if (alive)
		{
            if (playerData.IsZombie)
			{
				infection.gameObject.SetActive(true);
				infection.spriteName = playerData.IsMatrix ? "Icon_Mother2" : "Icon_Infection";
			}
			else if (playerData.IsHunter)
			{
				infection.gameObject.SetActive(true);
				infection.spriteName = "Icon_Hero2";
			}
		}
		
		states.text = playerData.killnum.ToString(CultureInfo.InvariantCulture) + "/" + playerData.deathtimes.ToString(CultureInfo.InvariantCulture);
		score.text = playerData.score.ToString(CultureInfo.InvariantCulture);
		// Honours an earlier EnableVote, so a re-render doesn't bring the score back over the vote
		// button.
		score.gameObject.SetActive(!voteEnable);
		playerName.text = playerData.name;
		
		//head
		string path = CsUserLogoMgr.instance.GetIconPath(playerData.head);
		yield return loader.Load(path, true, true);
		head.mainTexture = AssetLoader.getResource<Texture2D>(path);
		NGUITools.SetActive(head.gameObject, true);
		
		//rank
		path = CsRankMgr.instance.getRankIconPath(playerData.rank);
		yield return loader.Load(path, true, true);
		rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
		NGUITools.SetActive(rank.gameObject, true);
	}

	/// <summary>
	/// Clears the row, including its player, then colours the background for an empty slot of the
	/// given side.
	/// </summary>
	public void RenderBG(int side)
	{
		Clear();
		if (bg != null)
		{
			bg.spriteName = GetBG(side);
		}
	}
	
	public void OnDisable()
	{
		voteEnable = false;
		infection.gameObject.SetActive(false);
		Clear();
	}

	/// <summary>
	/// Does nothing for a row with no player or for the row whose role id UserManager.isOwner
	/// accepts.
	/// </summary>
	public void EnableVote()
	{
		if (playerData == null || UserManager.isOwner(playerData.roleid))
		{
			return;
		}

		voteEnable = true;

		if (vote != null)
		{
			vote.SetActive(voteEnable);
		}

		if (score != null)
		{
			score.gameObject.SetActive(!voteEnable);
		}
	}
	
	/// <summary>
	/// Drops playerData, so OnVote and EnableVote do nothing until SetDataSource runs again.
	/// voteEnable is kept and decides which of score and vote stays visible.
	/// </summary>
	private void Clear()
	{
		states.text = string.Empty;
		score.text = string.Empty;
		NGUITools.SetActive(score.gameObject, !voteEnable);
		playerName.text = string.Empty;
		head.mainTexture = null;
		NGUITools.SetActive(head.gameObject, false);
		
		rank.mainTexture = null;
		NGUITools.SetActive(rank.gameObject, false);
		NGUITools.SetActive(dead.gameObject, false);
		
		playerData = null;
		vote.SetActive(voteEnable);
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
