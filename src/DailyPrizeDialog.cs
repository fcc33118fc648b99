/*
 * Shows the daily login rewards: OnShowDialog builds one status entry per reward from the
 * accumulated and login day counts and hands them to the list manager, and Locate asks it to
 * scroll to a day.
 */
using UnityEngine;
using System.Collections.Generic;
using com.syvanex;
using com.syvanex.data;

public class DailyPrizeDialog : Dialog
{
	public DailyPrizeGetItemMgr prizesMgr;
	public GameObject close;

	public override void Awake()
	{
		InitLoader();
		UIEventListener.Get(close).onClick += OnClose;
	}

	private void OnClose(GameObject go)
	{
		DialogMgr.Hide(this);
	}

	public override void OnEnable ()
	{
		base.OnEnable();
	}

	public void OnShowDialog()
	{
		int accday = UserManager.scDailyRewardInfo.accday;
		int rewardday = UserManager.LoginDays;
		List<LoginReward> loginrewards = GameData.instance.DailyRewards;
		DailyPrizeGetData[] info = new DailyPrizeGetData[loginrewards.Count];
		
		for(int i = 0; i < loginrewards.Count; i++)
		{
			info[i] = new DailyPrizeGetData(loginrewards[i], accday, rewardday);
		}

		// Rises in steps of ten with accday and stays within 10 to 30: accday 14 gives 20, accday
		// 35 gives 40 clamped to 30.
		int threshold = Mathf.Clamp((1 + accday / 10) * 10, 10, 30);
		prizesMgr.loadThreshold = threshold;
		prizesMgr.SetDataSouce(info);
		StartCoroutine(prizesMgr.RenderTask());
	}

	public void Locate(int day)
	{
		if (prizesMgr != null)
		{
			prizesMgr.ScrollDay(day);
		}
	}
}
