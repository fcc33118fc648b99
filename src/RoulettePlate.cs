/*
 * Each plate wraps one RouletteMachine and turns ActivityManager lottery results into spins.
 * Normal-type plates react to LotteryDone and LotteryInfo; the advanced plate reacts to
 * AdvancedGifts and FinishedGift. Each spin targets the first entry of ActivityManager.mylotterys.
 * When the machine completes, the win is shown and the entry removed; non-advanced plates then
 * spin for the next entry. When no spin follows, FixAnimation(true) restores the global flags and
 * the static Completed event fires.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.shop;

public class RoulettePlate : MonoBehaviour {
	/// <summary>
	/// Values start at 1; the panel casts them to int for GoGemLottery.
	/// </summary>
	public enum Type : int
	{
		Normal = 1,
		Silver = 2,
		Golden = 3,
		Advanced = 4,
	}
	public Type type;
	public UILabel gemPool;
	public RouletteMachine machine;
	/*大转盘结束事件*/
	public static event Action Completed;
	bool successive;
	public void OnEnable()
	{
		machine.Completed += RouletteCompleted;
		if (type == Type.Advanced)
		{
			// Fills the advanced machine from current data before waiting for updates.
			OnAdvancedGifts();
			ActivityManager.AdvancedGifts += OnAdvancedGifts;
			ActivityManager.FinishedGift += OnFinishedGift;
		}
		else
		{
			ActivityManager.LotteryDone += OnLotteryDone;
			ActivityManager.LotteryInfo += OnLotteryInfo;
		}
		if (gemPool != null)
		{
			gemPool.text = string.Empty;
		}
	}
	public void OnDisable()
	{
		machine.Completed -= RouletteCompleted;
		if(type == Type.Advanced)
		{
			ActivityManager.AdvancedGifts -= OnAdvancedGifts;
			ActivityManager.FinishedGift -= OnFinishedGift;
		}
		else
		{
			ActivityManager.LotteryDone -= OnLotteryDone;
			ActivityManager.LotteryInfo -= OnLotteryInfo;
			
		}
		// Restores the global flags in case the plate is disabled mid-spin.
		FixAnimation(true);
	}
	protected void OnLotteryDone()
	{
		List<LotteryInfo> swaps = ActivityManager.mylotterys;
		if (swaps.Count > 0)
		{
			// More than one result makes every spin in the batch use the faster successive timing.
			successive = swaps.Count > 1;
			FixAnimation(false);
			machine.Startup(swaps[0].id, -1, successive);
		}
	}
	void OnLotteryInfo()
	{
		if (gemPool != null)
		{
			string pool = Formatter.ToMiriade(ActivityManager.cashpool, 100000000, true);
			gemPool.text = pool;
		}
	}
	void OnAdvancedGifts()
	{
		machine.Fill(ActivityManager.advancedGifts, ActivityManager.finishedGifts);
	}
	void OnFinishedGift()
	{
		List<LotteryInfo> swaps = ActivityManager.mylotterys;
		if (swaps.Count > 0)
		{
			successive = false;
			FixAnimation(false);
			ActivityManager.AdvanceRolling = true;
			// GiftPos is passed as the cell index, so the machine skips the lookup by id.
			machine.Startup(swaps[0].id, ActivityManager.GiftPos, successive);
		}
	}
	/* 大转盘滚动结束 */
	void RouletteCompleted(int lotteryid)
	{
		List<LotteryInfo> swaps = ActivityManager.mylotterys;
		if (swaps.Count > 0)
		{
			GemLottery gemLottery = GameData.instance.GetGemLottery(lotteryid);
            int value = swaps[0].value;
            string winner = WinnerInfo.From(lotteryid, value, true, true);
			if (!string.IsNullOrEmpty(winner))
            {
                Callboard.Show(winner);
			}
            else if (gemLottery != null && gemLottery.itemNum > 0)
            {
                DepotManager.PromopItemTime(gemLottery.item); 
            }
			swaps.RemoveAt(0);
			// The advanced plate never chains, even when results remain.
			if (swaps.Count > 0 && type != Type.Advanced)
			{
				machine.Startup(swaps[0].id, -1, successive);
			}
			else
			{
				FixAnimation(true);
                if (Completed != null) Completed();
				// Only broadcast prizes trigger a fresh info request after the plate finishes.
				if (gemLottery == null || gemLottery.broadcast == 0) return;
                ActivityManager.GoGemLotteryInfo(type);
			}
		}
	}
	/// <summary>
	/// auto true lets dialogs pop and clears the rolling flags; false is the locked, spinning
	/// state. When dialogs are queued, effects 6 (small and focus) are removed.
	/// </summary>
	public void FixAnimation(bool auto)
	{
        DialogMgr.AutoQueuePop = PromoteLegend.PopAuto = auto;
        ActivityManager.Rolling = ActivityManager.AdvanceRolling = RouletteCell.Waiting = !auto;
		if (!DialogMgr.IsEmpty) machine.DestroyEffect(6);
	}
}
