/*
 * Shows the weekly robot-kill leaderboard on top of BaseRankingPanel's paging. RequestRank sends a
 * chart request. Three UserManager events, subscribed in OnEnable and removed in OnDisable,
 * deliver the friend list, a global page and the player's own entry, and each handler clears
 * requesting. Page results are dropped unless they match the current mode and, for global pages,
 * curPage.
 */
using System;
using UnityEngine;
using com.syvanex.chart;

public class KillRankingPanel : BaseRankingPanel
{
	public UIButton getprizeBtn;
	public UILabel rank;
	public UILabel kills;
	public UILabel userName;
	public UIButton help;

	protected override string getShareStr(int rank)
	{
		return TextPool.Get(208, TextPool.Get(211), rank);
	}

	protected override void RequestRank()
	{
		requesting = true;
		// Friend-only mode asks with page -1; otherwise it asks for curPage.
		GsServer.Instance.Send(new CsGetChart((int)ChartType.RobotKills, isFriendOnly ? -1 : curPage));
	}

	public void HandleScFriendWeekKillChart(ScFriendWeekKillChart core)
	{
		requesting = false;

		if (!isFriendOnly) return;

		Ranking[] ks = new Ranking[core.data.Count];
		int ki = 0;
		foreach (var k in core.data)
		{
			ks[ki++] = new Ranking {
				rank = k.position,
				name = k.name,
				score = k.killnum.ToString(),
				roleid = k.roleid
			};
		}
		// Sorts with Ranking's default comparison, then resets to the first page; 70 friends give
		// (70+49)/50 = 2 pages.
		Array.Sort(ks);

		totalPage = (ks.Length + pageNum - 1) / pageNum;
		curPage = 0;
		FillData(ks, totalPage);
	}

	public void HandleScWeekKillChart(ScWeekKillChart core)
	{
		requesting = false;

		// Drops a page the user has already moved away from, and any global page that arrives
		// while friend-only is on.
		if (curPage != core.pageindex || isFriendOnly) return;

		Ranking[] ks = new Ranking[core.data.Count];
		int ki = 0;
		int userid = UserManager.GetUserId();
		foreach (var k in core.data)
		{
			ks[ki++] = new Ranking
			{
				name = k.name,
				rank = k.position,
				score = k.killnum.ToString(),
				roleid = k.roleid,
				isMe = (k.roleid == userid)
			};
		}
		FillData(ks, core.pages);
	}

	public void HandleScMyWeekKill(ScMyWeekKill core)
	{
		requesting = false;

		myRank = core.position;
		rank.text = TextPool.Get(177, myRank <= 0 ? "-" : core.position.ToString());
		// Unranked players see their locally stored weekly kill count instead of the server's
		// count.
		kills.text = TextPool.Get(179, myRank > 0 ? core.killnum : UserManager.fightStat.weekkill);
		// The prize can be claimed only when the player is ranked and core.reward is zero;
		// GetReward disables the button again after sending.
		getprizeBtn.isEnabled = (myRank > 0 && core.reward == 0);
		myPage = core.pageindex;
		userName.text = UserManager.userInfo.pro.name;
	}

	public void OnEnable()
	{
		UserManager.onScMyWeekKill += HandleScMyWeekKill;
		UserManager.onScWeekKillChart += HandleScWeekKillChart;
		UserManager.onScFriendWeekKillChart += HandleScFriendWeekKillChart;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		UserManager.onScMyWeekKill -= HandleScMyWeekKill;
		UserManager.onScWeekKillChart -= HandleScWeekKillChart;
		UserManager.onScFriendWeekKillChart -= HandleScFriendWeekKillChart;
	}


	public override void Awake()
	{
		base.Awake();
		UIEventListener.Get(getprizeBtn.gameObject).onClick += GetReward;
		UIEventListener.Get(help.gameObject).onClick += OnHelp;
	}

	void GetReward(GameObject sender)
	{
		GsServer.Instance.Send(new CsChartReward((int)ChartType.RobotKills));
		getprizeBtn.isEnabled = false;
	}

	void OnHelp(GameObject sender)
	{
		HelpDialog.Help(HelpDialog.Type.RankReward);
	}
}
