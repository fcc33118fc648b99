/*
 * Tracks today's first-win count and honor total, where -1 means not yet synced this session, and
 * queues a modal when a later sync shows a new first-win reward or honor reaching the daily cap.
 * The week card getters read card 2 or 3 from GameData and fall back to global config values when
 * the card is absent. Initialize returns everything to the unsynced state.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public static class LimitData
{
	/// <summary>
	/// -1 until the first SynFirstWin call; that first call never raises a prompt.
	/// </summary>
	public static int numOneDay = -1;

	public static int honorOneDay = -1;

	public static bool numChanged;

	public static bool honorPrompted;

	public static int GoldInWeekCardA
	{
		get
		{
			return WeekAddGold(2);
		}
	}

	public static int GoldInWeekCardB
	{
		get
		{
			return WeekAddGold(3);
		}
	}

	public static int HonorInWeekCardA
	{
		get
		{
			return WeekAddHonor(2);
		}
	}
	
	public static int HonorInWeekCardB
	{
		get
		{
			return WeekAddHonor(3);
		}
	}
	
	public static int NumInWeekCardA
	{
		get
		{
			return NumWeekCard(2);
		}
	}
	
	public static int NumInWeekCardB
	{
		get
		{
			return NumWeekCard(3);
		}
	}
	
	/// <summary>
	/// The honor cap depends on whether ActivityManager reports a month card.
	/// </summary>
	public static int HonorUpper
	{
		get
		{
			return ActivityManager.HasMonthWeek ? CsGlobalConfig.instance.honorInMonthCard : CsGlobalConfig.instance.honorNoMonthCard;
		}
	}


	public static void Initialize()
	{
		// 今天获得第一名的次数
		numOneDay = -1;
		
		// 本周第一名奖励变化提示标志
		numChanged = false;
		
		// 今天的战功荣誉
		honorOneDay = -1;
		
		// 今日战功上限已提示的标志
		honorPrompted = false;
	}

	/// <summary>
	/// Once the prompt flag is set, later syncs only store the value, so the cap message appears at
	/// most once until Initialize.
	/// </summary>
	public static void SyncHonor(int honors)
	{
		// 已提示后只做战功的修改不再判断上限
		if(honorPrompted)
		{
			honorOneDay = honors;
			return;
		}

		// 已达今天的战功荣誉上限
		bool reach = (honors >= HonorUpper);

		// 非首次同步时达到上限才提示
		bool notify = reach && (honorOneDay != -1);

		// 保存今日的军功荣誉
		honorOneDay = honors;

		// 未拥有月卡时给出提示
		if(!ActivityManager.HasMonthWeek)
		{
			// 非首次同步即达到上限
			if(notify)
			{
				// Reaching the cap on a later sync shows the modal. Reaching it on the very first
				// sync sets the flag silently, so no modal follows later. With a month card
				// neither happens.
				honorPrompted = true;
				ModalMgr.Queue("HonorLimit");
			}
			else if(reach)
			{
				// 设置已提示标志
				honorPrompted = true;
			}
		}
	}

	/// <summary>
	/// A change is only counted after an earlier sync. For example, -1 to 2 is silent, and 2 to 3
	/// queues the reward modal.
	/// </summary>
	public static void SynFirstWin(int nums)
	{
		// 今日的首个胜利不给提示
		numChanged = ( (numOneDay != -1) && (numOneDay != nums) );

		// 保存当前获得首个胜利的次数
		numOneDay = nums;

		// 获得过首个胜利且有变化
		if(numChanged)
		{
			ModalMgr.Queue("WinReward");
		}
	}

	/// <summary>
	/// The three week card helpers share one pattern: the card's value if GameData has that card,
	/// otherwise the no-card config value.
	/// </summary>
	private static int WeekAddHonor(int cardid)
	{
		Card card = GameData.instance.GetCard(cardid);
		return card != null ? card.winAddHonor : CsGlobalConfig.instance.honorNoWeekCard;
	}
	
	private static int WeekAddGold(int cardid)
	{
		Card card = GameData.instance.GetCard(cardid);
		return card != null ? card.winAddGold : CsGlobalConfig.instance.goldNoWeekCard;
	}
	
	private static int NumWeekCard(int cardid)
	{
		Card card = GameData.instance.GetCard(cardid);
		return card != null ? card.addHonorLimit : CsGlobalConfig.instance.numNoWeekCard;
	}
}
