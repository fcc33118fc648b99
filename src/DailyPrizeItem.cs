/*
 * Shows one day of a login reward table in one of three layouts, with a claimed mark once the
 * accumulated day count reaches that day; a click pulses the item and asks the enclosing
 * DailyPrizeDialog to scroll to its day.
 */
using UnityEngine;
using System.Collections;

public class DailyPrizeItem : MonoBehaviour 
{
	public GameObject normal;
	public GameObject gun;
	public GameObject gem;

	public UILabel dayNormal;
	public UILabel dayGun;
	public UILabel dayGem;

	public GameObject getNormal;
	public GameObject getGun;
	public GameObject getGem;

	private DailyPrizeDialog prizeDialog;

	[HideInInspector]
	public int id = 1;// 对应LoginReward表中的id定义的id,由DailyPrizeMgr指定
	[HideInInspector]
	public int day = 1;// 签到天数,由DailyPrizeMgr指定

	public void Awake()
	{
		UIEventListener.Get(gameObject).onClick += OnItemClick;
	}

	private void OnItemClick(GameObject go)
	{
		TweenScale.Begin(gameObject, 0.2f, Vector3.one * 1.25f, Vector3.one);

		if (prizeDialog == null)
		{
			prizeDialog = NGUITools.FindInParents<DailyPrizeDialog>(gameObject);
		}

		prizeDialog.Locate(day);
	}

	public IEnumerator RenderTask(bool arrival = false)
	{
		yield return null;
		var rewards = GameData.instance.loginReward;
		// id is 1-based: id 1 reads rewards[0].
		var reward = rewards[id - 1];

		// An entry with both an item and blue gems shows both the gun and gem layouts; normal
		// shows only when both are zero.
		gun.SetActive(reward.rewardItem != 0);
		gem.SetActive(reward.blueGem != 0);
		normal.SetActive(reward.rewardItem == 0 && reward.blueGem == 0);

		dayNormal.text = dayGem.text = dayGun.text = reward.day.ToString();
		
		bool isDone = UserManager.scDailyRewardInfo.accday >= reward.day;
		getNormal.SetActive(isDone);
		getGun.SetActive(isDone);
		getGem.SetActive(isDone);

		// Only the normal layout's claimed mark pulses on arrival.
		if (isDone && arrival)
		{
			TweenScale.Begin(getNormal, 0.25f, Vector3.one * 2, Vector3.one);
		}
	}
}
