/*
 * Manages the daily reward list: it shows a modal dimmer while the base list renders, then scrolls
 * to the day to claim next and pulses its row. ScrollDay is refused while the dimmer is shown or
 * the list is refreshing.
 */
using UnityEngine;
using System.Collections;

public class DailyPrizeGetItemMgr : ListComponent<DailyPrizeGetData>
{
	private bool dimmerShow = false;
	private int focusDay = 0;
	private bool tweening = false;
	private int lightIndex = 0;
	
	public override IEnumerator RenderTask()
	{
		dimmerShow = true;
		ModalDimmer.instance.Show(true, true);
		yield return StartCoroutine(base.RenderTask());
		ModalDimmer.instance.Hide();
		dimmerShow = false;
		// 从打开界面目前已经累计计算领取过的天数，如果大于当前最后一天领取的奖励，则选中下一个领取的奖励天数
		bool rewarded = UserManager.scDailyRewardInfo.rewarded != 0;
		// With accday 4 and rewarded 0, day is 5: the list scrolls to index clamp(5 - 2, 0, 27) =
		// 3 and row index 4 is pulsed; with rewarded nonzero day stays 4 and no row is pulsed.
		int day = UserManager.scDailyRewardInfo.accday + (rewarded ? 0 : 1);
		ScrollDay(day, !rewarded);
	}

	public override void OnDisable()
	{
		base.OnDisable();

		focusDay = 0;
		tweening = false;

		if (dimmerShow)
		{
			ModalDimmer.instance.Hide();
		}
	}

	public void ScrollDay(int day, bool focus = true)
	{
		if (!dimmerShow && !refreshing)
		{
			if (!tweening || focusDay != day)
			{
				focusDay = day;
				ScrollTo(Mathf.Clamp(day - 2, 0, 27));

				if (focus)
				{
					StartCoroutine(Lighting(day - 1));
				}
			}
		}
	}

	private IEnumerator Lighting(int index)
	{
		yield return null;
		int tmpIndex = ++lightIndex;
		while (tmpIndex == lightIndex && refreshing)
			yield return null;
		if (tmpIndex == lightIndex)
		{
			Transform item = grid.transform.GetChild(index);
			if (item != null)
			{
				float duration = 0.15f;
				tweening = true;
				TweenScale.Begin(item.gameObject, duration, Vector3.one, Vector3.one * 1.1f);
				yield return new WaitForSeconds(duration);
				TweenScale.Begin(item.gameObject, duration, Vector3.one);
				tweening = false;
			}
		}

	}


}
