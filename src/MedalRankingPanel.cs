/*
 * Shows the medal leaderboard using the shared paging flow. RequestRank asks for
 * ChartType.MedalRanking. Friend rows are sorted and paged locally, and global pages are kept only
 * when they match curPage. The player's own entry fills the rank label and a medal total. OnShow
 * also loads the rank icon and player name in a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.chart;

public class MedalRankingPanel : BaseRankingPanel
{
	public UILabel rank;
	public UILabel total;
	public UITexture icon;
	public UILabel userName;

	protected override string getShareStr(int rank)
	{
		return TextPool.Get(208, TextPool.Get(210), rank);
	}

	protected override void RequestRank()
	{
		requesting = true;
		// Sends page -1 while friend-only is on, otherwise curPage.
		GsServer.Instance.Send(new CsGetChart((int)ChartType.MedalRanking, isFriendOnly ? -1 : curPage));
	}

	public void onScFriendRoleMedalChart(ScFriendRoleMedalChart core)
	{
		requesting = false;

		if (!isFriendOnly) return;

		Ranking[] ks = new Ranking[core.data.Count];
		int ki = 0;
		foreach (RoleMedalInfo k in core.data)
		{
			// The score text lists gold/silver/bronze counts; 3 gold, 1 silver and 0 bronze give
			// "3/1/0".
			var text = new System.Text.StringBuilder();
			text.Append(k.goldmedal)
				.Append('/')
				.Append(k.silvermedal)
				.Append('/')
				.Append(k.bronzemedal);

			ks[ki++] = new Ranking
			{
				rank = k.position,
				name = k.name,
				score = text.ToString(),
				roleid = k.roleid
			};
		}
		Array.Sort(ks);

		// Page count rounds up: 51 friends give (51+49)/50 = 2 pages, and the view resets to the
		// first page.
		totalPage = (ks.Length + pageNum - 1) / pageNum;
		curPage = 0;
		FillData(ks, totalPage);
	}

	public void onScRoleMedalChart(ScRoleMedalChart core)
	{
		requesting = false;

		// Replies for any other page, or arriving while friend-only is on, are discarded.
		if (curPage != core.pageindex || isFriendOnly) return;

		Ranking[] ks = new Ranking[core.data.Count];
		int ki = 0;
		int userid = UserManager.GetUserId();
		foreach (RoleMedalInfo k in core.data)
		{
			var text = new System.Text.StringBuilder();
			text.Append(k.goldmedal)
				.Append('/')
				.Append(k.silvermedal)
				.Append('/')
				.Append(k.bronzemedal);

			ks[ki++] = new Ranking
			{
				name = k.name,
				rank = k.position,
				score = text.ToString(),
				roleid = k.roleid,
				isMe = k.roleid == userid
			};
		}
		FillData(ks, core.pages);
	}

	public void onScMyRoleMedal(ScMyRoleMedal core)
	{
		requesting = false;

		myRank = core.position;
		rank.text = TextPool.Get(177, myRank <= 0 ? "-" : core.position.ToString());
		// The total comes from the locally held medals rather than the server reply; counts 3, 1
		// and 0 give 4.
		var metalCounts = UserManager.GetMetalCount(UserManager.userInfo.pro.medals);
		total.text = TextPool.Get(180, metalCounts.gold + metalCounts.silver + metalCounts.tong);

		myPage = core.pageindex;
	}

	public void OnEnable()
	{
		UserManager.onScMyRoleMedal += onScMyRoleMedal;
		UserManager.onScRoleMedalChart += onScRoleMedalChart;
		UserManager.onScFriendRoleMedalChart += onScFriendRoleMedalChart;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		UserManager.onScMyRoleMedal -= onScMyRoleMedal;
		UserManager.onScRoleMedalChart -= onScRoleMedalChart;
		UserManager.onScFriendRoleMedalChart -= onScFriendRoleMedalChart;
	}
	public override void OnShow()
	{
		base.OnShow();
		StartCoroutine(ShowDetail());
	}

	IEnumerator ShowDetail()
	{
		int level = UserManager.userInfo.pro.rank;
		string rankPath = CsRankMgr.instance.getRankIconPath(level);
		// The icon is read from AssetLoader only after the loader finishes; icon and name are set
		// only when those references exist.
		yield return WindowMgr.current.loader.Load(rankPath, true, true);
		var texture = AssetLoader.getResource<Texture2D>(rankPath);
		if (icon != null)
		{
			icon.mainTexture = texture;
		}
		if (userName != null)
		{
			userName.text = UserManager.userInfo.pro.name;
		}
	}
}
