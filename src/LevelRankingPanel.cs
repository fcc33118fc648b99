/*
 * Shows the level leaderboard with the same request and response flow as the other chart panels.
 * Friend rows are sorted and paged locally, and global pages are kept only when they match
 * curPage. OnShow also starts a coroutine that loads the player's rank icon and fills the name,
 * rank title and level labels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.chart;

public class LevelRankingPanel : BaseRankingPanel
{
	public UILabel rank;
	public UITexture icon;
	public UILabel levelName;
	public UILabel levelDigit;
	public UILabel userName;

	public void OnEnable()
	{
		UserManager.onScFriendRoleRankChart += HandleScFriendRoleRankChart;
		// HandleScWeekKillChart here receives ScRoleRankChart events, which are pages of the
		// global level ranking.
		UserManager.onScRoleRankChart += HandleScWeekKillChart;
		UserManager.onScMyRoleRank += HandleScMyRoleRank;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		UserManager.onScFriendRoleRankChart -= HandleScFriendRoleRankChart;
		UserManager.onScRoleRankChart -= HandleScWeekKillChart;
		UserManager.onScMyRoleRank -= HandleScMyRoleRank;
	}

	protected override string getShareStr(int rank)
	{
		return TextPool.Get(208, TextPool.Get(209), rank);
	}

	protected override void RequestRank()
	{
		requesting = true;
		GsServer.Instance.Send(new CsGetChart((int)ChartType.LevelRanking, isFriendOnly ? -1 : curPage));
	}

	public void HandleScFriendRoleRankChart(ScFriendRoleRankChart core)
	{
		requesting = false;

		if (!isFriendOnly) return;

		Ranking[] ks = new Ranking[core.data.Count];
		int ki = 0;
		foreach (RoleRankInfo k in core.data)
		{
			// The score column shows each role's k.rank value, and rank takes k.position.
			ks[ki++] = new Ranking
			{
				rank = k.position,
				name = k.name,
				score = k.rank.ToString(),
				roleid = k.roleid
			};
		}
		Array.Sort(ks);

		// Page count rounds up; for example, 120 friends give (120+49)/50 = 3 pages.
		totalPage = (ks.Length + pageNum - 1) / pageNum;
		curPage = 0;
		FillData(ks, totalPage);
	}

	public void HandleScWeekKillChart(ScRoleRankChart core)
	{
		requesting = false;

		// Ignores replies for a page other than curPage, and all global replies while friend-only
		// is on.
		if (curPage != core.pageindex || isFriendOnly) return;

		Ranking[] ks = new Ranking[core.data.Count];
		int ki = 0;
		int userid = UserManager.GetUserId();
		foreach (RoleRankInfo k in core.data)
		{
			ks[ki++] = new Ranking
			{
				name = k.name,
				rank = k.position,
				score = k.rank.ToString(),
				roleid = k.roleid,
				isMe = (k.roleid == userid)
			};
		}
		FillData(ks, core.pages);
		userName.text = UserManager.userInfo.pro.name;
	}

	public void HandleScMyRoleRank(ScMyRoleRank core)
	{
		requesting = false;

		myRank = core.position;
		// A position of zero or less is displayed as "-".
		rank.text = TextPool.Get(177, myRank > 0 ? myRank.ToString() : "-" );
		myPage = core.pageindex;
	}

	public override void OnShow()
	{
		base.OnShow();

		StartCoroutine(ShowLevelInfo());
	}

	/// <summary>
	/// Waits for the current window's loader to finish loading the icon asset before AssetLoader
	/// reads it, so a loaded texture is assigned.
	/// </summary>
	IEnumerator ShowLevelInfo()
	{
		int level = UserManager.userInfo.pro.rank;
		string rankPath = CsRankMgr.instance.getRankIconPath(level);
		yield return WindowMgr.current.loader.Load(rankPath, true, true);
		var texture = AssetLoader.getResource<Texture2D>(rankPath);
		icon.mainTexture = texture;
		userName.text = UserManager.userInfo.pro.name;
		levelName.text = string.Format("{0}  {1}", TextPool.GetConcept(86), CsRankMgr.instance.getRank(level).rankName);
		levelDigit.lineWidth = 0;
		levelDigit.text = string.Format("LV.{0}", level);
	}
}
