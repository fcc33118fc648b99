/*
 * Drives the reward panel: the online-reward countdown and claim button, a preview of the next
 * daily login reward, three fight-task buttons and the score-rate reward. Server replies come in
 * through static UserManager events, subscribed in OnEnable and removed in OnDisable, and each
 * handler redraws its own section. OnShow also pulls any info UserManager already cached, so the
 * panel is filled before new replies arrive. Claim clicks only send requests; the UI changes when
 * the matching reply event fires. Visual effects pause while a BaseDimmer is showing.
 */
using UnityEngine;
using com.syvanex.chart;
using com.syvanex.user;
using com.syvanex.data;
using System.Collections.Generic;
using com.syvanex;
using System.Collections;

public class PrizePanel : MonoBehaviour {
    public GameObject showMoreBtn;
    public UILabel notice;
    public UIButton getPercetiveReward;
    public MissionBar firstRoomBtn;
    public MissionBar firstSingleBtn;
    public MissionBar firstRankBtn;
    public UILabel tomorrowRewardName;
    public UITexture tomorrowIcon;
    public UILabel nextRewardTime;
    public UIButton getOnlineReward;   
    public UILabel rankScoreLabel;
    public UILabel rangeScoreLabel;
    public UILabel robotScoreLabel;      
    public UILabel persitiveLabel;
    public ParticleSystemController GetOnlineRewardParticleSystemController;
    public UISprite gold;
    public UISprite bloodGem;
    public UISprite gem;

    public void OnShow() {
        onOnlineRewardInfo();
        notice.text = GameData.instance.GetNotice();
		if (UserManager.fightRewardInfo != null) {
			onFightRewardInfo(UserManager.fightRewardInfo);
		}
		if (UserManager.scoreRewardInfo != null) {
			onScorerewardInfo(UserManager.scoreRewardInfo);
		}
        StartCoroutine(RenderDailyPrize());
    }
    public void OnEnable() {
        tomorrowRewardName.text = string.Empty;
        // These handlers stay subscribed only while the panel is enabled. OnDisable removes the
        // same three, so a disabled panel never redraws from server events.
        UserManager.onOnlineRewardInfo += onOnlineRewardInfo;
		UserManager.onFightRewardInfo += onFightRewardInfo;
		UserManager.onScoreRewardInfo += onScorerewardInfo;	
        BaseDimmer.dimmerShow += OnDimmerShow;
        if (UserManager.scDailyRewardInfo == null)
            return;
        // Picks the login reward entry to preview. If today's reward is not yet claimed (rewarded
        // == 0), it looks one entry ahead. Example: accday 2 unclaimed gives index 3, and accday 2
        // claimed gives index 2. Any index outside the list falls back to entry 0.
        // RenderDailyPrize repeats the same rule to load the icon.
        int index = UserManager.scDailyRewardInfo.accday;
        if (UserManager.scDailyRewardInfo.rewarded == 0)
            ++index;
        List<LoginReward> loginRewards = GameData.instance.loginReward;
        if (index < 0 || index >= loginRewards.Count) {
            index = 0;
        }
        int itemId = loginRewards[index].rewardItem;
        com.syvanex.data.Item item = GameData.instance.getItem(itemId);
        // With no item, the entry is shown through the currency sprites alone, each visible only
        // when its amount is above zero. The icon is cleared here because RenderDailyPrize only
        // sets it when an item exists.
        if (item == null) {
            gold.alpha = loginRewards[index].gold > 0 ? 1 : 0;
            gem.alpha = loginRewards[index].blueGem > 0 ? 1 : 0;
            bloodGem.alpha = loginRewards[index].bloodGem > 0 ? 1 : 0;
            tomorrowRewardName.text = string.Empty;
            tomorrowIcon.mainTexture = null;
        }else {
            gold.alpha = 0;
            gem.alpha = 0;
            bloodGem.alpha = 0;
            tomorrowRewardName.text = item.name;
        }
    }

    void onScorerewardInfo(ScScoreRewardInfo core) {
		rankScoreLabel.text = core.rankscore.ToString();
		rangeScoreLabel.text = core.rangescore.ToString();
		robotScoreLabel.text = core.robotscore.ToString();
		// The rate is truncated before the check, so a toprate of 59.9 shows 59 and leaves the
		// button disabled. The button also needs rewardstatu 0.
		int persitive = (int)core.toprate;	
		persitiveLabel.text = persitive.ToString();
        getPercetiveReward.isEnabled = persitive >= 60 && core.rewardstatu == 0;
	}

	void onFightRewardInfo(ScFightRewardInfo core) {
        // Each MissionBar redraws from its own task field of the same reply.
        firstRoomBtn.UpdateState(core.roomtask);
        firstSingleBtn.UpdateState(core.robottask);
        firstRankBtn.UpdateState(core.rangetask);
	}

    IEnumerator RenderDailyPrize() {
        if (UserManager.scDailyRewardInfo == null)
            yield break;
        int index = UserManager.scDailyRewardInfo.accday;
        if (UserManager.scDailyRewardInfo.rewarded == 0)
            ++index;
        List<LoginReward> loginRewards = GameData.instance.loginReward;
        if (index < 0 || index >= loginRewards.Count)
            index = 0;
        int itemId = loginRewards[index].rewardItem;
        com.syvanex.data.Item item = GameData.instance.getItem(itemId);
        if (item != null) {
            string path = GameData.instance.GetIconPath(item);
            AssetLoader loader = WindowMgr.current.loader;
            // Waits for the asset load before reading the texture from the loader's resource cache
            // by the same path.
            yield return loader.Load(path, true, true);
            Texture texture = AssetLoader.getResource<Texture>(path);
            tomorrowIcon.mainTexture = texture;
        }
    }
	
    public void OnDisable() {
        // Stops the claim effect so it is not left running while the panel is hidden. The notice
        // is cleared so the next OnShow sets it fresh.
        if (GetOnlineRewardParticleSystemController != null) {
            GetOnlineRewardParticleSystemController.Stop(true);
        }
        UserManager.onOnlineRewardInfo -= onOnlineRewardInfo;
        UserManager.onFightRewardInfo -= onFightRewardInfo;
        UserManager.onScoreRewardInfo -= onScorerewardInfo;
        notice.text = string.Empty;
        BaseDimmer.dimmerShow -= OnDimmerShow;
    }

    public void Awake() {
        // Click handlers are attached once in Awake, not in OnEnable, so they are not added again
        // each time the panel is re-enabled.
        UIEventListener.Get(getOnlineReward.gameObject).onClick += GetOnlineReward;	
        UIEventListener.Get(showMoreBtn.gameObject).onClick += onShowMorePrize;
        UIEventListener.Get(firstRoomBtn.btn.gameObject).onClick += onGetRoomReward;
        UIEventListener.Get(firstSingleBtn.btn.gameObject).onClick += onGetSingleReward;
        UIEventListener.Get(firstRankBtn.btn.gameObject).onClick += onGetRankReward;
        UIEventListener.Get(getPercetiveReward.gameObject).onClick += onGetPercetiveReward;
    }
	
	void onGetPercetiveReward(GameObject sender) {
		GsServer.Instance.Send(new CsGetScoreReward());
	}
	
	void onGetRoomReward(GameObject sender) {
		GsServer.Instance.Send(new CsGetFightReward(1));
	}
	
	void onGetSingleReward(GameObject sender) {
		GsServer.Instance.Send(new CsGetFightReward(3));
	}
    
	void onGetRankReward(GameObject sender) {
		GsServer.Instance.Send(new CsGetFightReward(4));
	}
	
    void onShowMorePrize(GameObject sender) {
        if (UserManager.scDailyRewardInfo == null)
            return;
        DialogMgr.queueDialog("DailyPrizes", false);
    }

    /// <summary>
    /// The button and effect go off at once, so repeated clicks cannot send more requests while the
    /// reply is pending. onOnlineRewardInfo or UpdateRefreshTime turns them back on.
    /// </summary>
    void GetOnlineReward(GameObject sender) {
        getOnlineReward.isEnabled = false;
        GetOnlineRewardParticleSystemController.gameObject.SetActive(false);
        GsServer.Instance.Send(new CsGetOnlineReward());
    }

    void onOnlineRewardInfo() {
        // Stopping by name works because UpdateRefreshTime is always started by its name string,
        // so at most one countdown runs. A negative next time leaves the panel as it is.
        StopCoroutine("UpdateRefreshTime");
        if (UserManager.nextOnlineRewardTime < 0)
            return;
        float timeLeft = UserManager.nextOnlineRewardTime - Time.realtimeSinceStartup;
        if (timeLeft <= 0) {
            getOnlineReward.isEnabled = true;
            GetOnlineRewardParticleSystemController.gameObject.SetActive(true);
            GetOnlineRewardParticleSystemController.Play(getOnlineReward.transform.position, true);
			// OnDimmerShow only reacts to changes, so an effect that starts while the dimmer is
			// already up is paused here to match.
			if(UIDimmer.instance.isShowed) {
				GetOnlineRewardParticleSystemController.Pause(true);
			}
            nextRewardTime.text = TextPool.Get(130);
        } else {
            getOnlineReward.isEnabled = false;
            StartCoroutine("UpdateRefreshTime");
        }
    }

    IEnumerator UpdateRefreshTime() {
        // Rechecks about every half second against real time, so time scale has no effect.
        // Example: next time 100.7 and now 40.2 gives 60 seconds. The wait ends once the cast
        // value reaches 0, and the claim state is then shown.
        int leftTime = (int)(UserManager.nextOnlineRewardTime - Time.realtimeSinceStartup);
        while (leftTime > 0) {
            nextRewardTime.text = CalendarUtil.timeToString(leftTime);
            yield return new WaitForSeconds(0.5f);
            leftTime = (int)(UserManager.nextOnlineRewardTime - Time.realtimeSinceStartup);
        }
        getOnlineReward.isEnabled = true;
        GetOnlineRewardParticleSystemController.gameObject.SetActive(true);
        GetOnlineRewardParticleSystemController.Play(getOnlineReward.transform.position, true);
        nextRewardTime.text = TextPool.Get(130);
    }
	
	public void OnDimmerShow(bool isShow) {
		firstRoomBtn.PauseEffect(isShow);
		firstSingleBtn.PauseEffect(isShow);
		firstRankBtn.PauseEffect(isShow);
		
		GetOnlineRewardParticleSystemController.Pause(isShow);
	}
}
