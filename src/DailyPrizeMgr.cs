/*
 * Builds one DailyPrizeItem per daily reward under a table on enable and destroys them all on
 * disable, so each enable starts from a fresh set. On a successful reward reply it re-renders,
 * with the arrival pulse, the item whose day equals the new accumulated day.
 */
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.user;

public class DailyPrizeMgr : MonoBehaviour
{
	public GameObject dailyPrizeItem;
	public UITable table;

	private readonly List<DailyPrizeItem> prizeItems = new List<DailyPrizeItem>();

	public void OnEnable()
	{
		List<LoginReward> rewards = GameData.instance.DailyRewards;

		foreach(LoginReward data in rewards)
		{
			GameObject tmp = NGUITools.AddChild(table.gameObject, dailyPrizeItem);
			DailyPrizeItem item = tmp.GetComponent<DailyPrizeItem>();
			item.id = data.id;
			item.day = data.day;
			prizeItems.Add(item);
			
			StartCoroutine(item.RenderTask());
		}

		table.Reposition();
		UserManager.dailyrewardGet += OnDailiRewardGet;
	}

	public void OnDisable()
	{
		for (int i = 0; i < prizeItems.Count; ++i)
		{
			Destroy(prizeItems[i].gameObject);
		}

		prizeItems.Clear();
		UserManager.dailyrewardGet -= OnDailiRewardGet;
	}

	private void OnDailiRewardGet(ScDailyRewardRet reward)
	{
		if (reward.successed != 1)
			return;
		int naccday = UserManager.scDailyRewardInfo.accday;
		DailyPrizeItem item = null;

		foreach (DailyPrizeItem obj in prizeItems)
		{
			if (obj.day == naccday)
			{
				item = obj;
				break;
			}
		}

		// When no item's day matches the new accday, nothing is re-rendered.
		if (item == null)
			return;
		StartCoroutine(item.RenderTask(true));
	}
}
