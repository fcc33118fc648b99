/*
 * Tabbed reward window with online prize, daily task and gift-exchange panels; a popularisation
 * tab is wired up but hidden at Awake. Switch marks one tab button as pressed and activates only
 * its panel. AvailableFlags recomputes the red flags on the prize and task tabs whenever a daily
 * task advances, online reward info arrives or a daily reward is claimed. These handlers are
 * subscribed in OnEnable and removed in OnDisable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.user;

public class PrizeWindow : Window {
	public TabEffectHolder EffectHolder;
	
	public UIImageButton prizeGet;
	public UIImageButton taskGet;
	public UIImageButton giftGet;
	public UIImageButton popularize;
	
	public GameObject prizePanel;
	public GameObject taskPanel;
	public GameObject giftExchange;
	public GameObject popularisation;
	
	private OnlinePrizePanel onlinePrize;
	private FlagHolder prizeFlag;
	private FlagHolder taskFlag;
	
	public override void Awake() {
		base.Awake ();
		onlinePrize = prizePanel.GetComponent<OnlinePrizePanel>();
		// The gift-exchange tab is hidden while GlobalConfigs.isInReview is set.
		giftGet.gameObject.SetActive(!GlobalConfigs.isInReview);
		
		UIEventListener.Get (prizeGet.gameObject).onClick += OnSwitch;
		UIEventListener.Get (taskGet.gameObject).onClick += OnSwitch;
		UIEventListener.Get (giftGet.gameObject).onClick += OnSwitch;
		UIEventListener.Get (popularize.gameObject).onClick += OnSwitch;
		
		prizeGet.openSelect = taskGet.openSelect = giftGet.openSelect = popularize.openSelect = true;
		
		popularisation.SetActive(false);
		popularize.gameObject.SetActive(false);
		
		prizeFlag = prizeGet.GetComponent<FlagHolder>();
		taskFlag = taskGet.GetComponent<FlagHolder>();
	}
	
	public void OnEnable() {
		// Each enable selects the task tab without rendering. If DailyTask is not open, Switch
		// returns early and the previous selection stays.
		Switch(taskGet.gameObject, false);
		ActivityManager.DailyTaskAdvance += DailyTaskAdvance;
		UserManager.onOnlineRewardInfo += AvailableFlags;
		UserManager.dailyrewardGet += OnDailiRewardGet;
	}
	
	public override void OnDisable() {
		base.OnDisable ();
		
		ActivityManager.DailyTaskAdvance -= DailyTaskAdvance;
		UserManager.onOnlineRewardInfo -= AvailableFlags;
		UserManager.dailyrewardGet -= OnDailiRewardGet;
	}
	
	void DailyTaskAdvance(int taskid) {
		AvailableFlags();
	}
	
	void OnDailiRewardGet(ScDailyRewardRet reward) {
		AvailableFlags();
	}
	
	void AvailableFlags() {
		// The online prize is ready only when a next time has been set (positive) and has passed
		// on the real-time clock. The daily reward raises the same flag while its info reports
		// rewarded == 0.
		bool prizeAvail = UserManager.nextOnlineRewardTime > 0 && UserManager.nextOnlineRewardTime <= Time.realtimeSinceStartup;
		FlagHolder.Changed(prizeFlag, prizeAvail || (UserManager.scDailyRewardInfo != null && UserManager.scDailyRewardInfo.rewarded == 0));
		FlagHolder.Changed(taskFlag, ActivityManager.IsDailyTaskAvail);
	}
	
	void OnSwitch(GameObject go) {
		Switch(go, true);
	}
	
	void Switch(GameObject go, bool render) {
		// When Deblocker.CheckOpen refuses the task tab, no button or panel changes.
		if (go == taskGet.gameObject && !Deblocker.CheckOpen ("DailyTask", true))
			return;
		prizeGet.isPressed = prizeGet.isSelected = go == prizeGet.gameObject;
		taskGet.isPressed = taskGet.isSelected = go == taskGet.gameObject;
		giftGet.isPressed = giftGet.isSelected = go == giftGet.gameObject;
		
		prizePanel.SetActive(go == prizeGet.gameObject);
		taskPanel.SetActive(go == taskGet.gameObject);
		giftExchange.SetActive(go == giftGet.gameObject);
		
		// Only clicks render the prize panel at once; the enable path relies on RenderTask.
		if (render && prizePanel.activeInHierarchy)
			onlinePrize.OnRenderTask();
	}
	
	protected override IEnumerator RenderTask() {
		if (prizePanel.activeInHierarchy)
			onlinePrize.OnRenderTask();
		AvailableFlags();
		yield break;
	}
	
}
