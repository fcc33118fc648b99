/*
 * Renders one row of the daily login reward list: title and day labels, a claim button, locked
 * panel or claimed tick by the entry's status, and either an item with icon and level tag or a
 * currency price. The claim button sends CsGetDailyReward, and a successful reply marks any row
 * still claimable as claimed. Clicking the row opens the item detail modal for item rewards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.user;
using com.syvanex.data;

public class DailyPrizeGetItem : BaseListItem<DailyPrizeGetData>
{
	public UILabel title;

	public UILabel days;

	public GameObject get; // 领取按钮
	public GameObject day; // 不可领取的day面板
	public GameObject owned; // 已领取的打勾面板

	// 枪码
	public GameObject gun;
	// 金币类型
	public GameObject money;

	public UITexture gunTexture;
	public UILabel gunLabel;
	public UISprite levelTag;

	public UISprite moneyIcon;
	public UILabel moneyLabel;

	public override void Awake()
	{
		base.Awake();
		Judger.GetLevelTag(gunTexture.transform.parent, ref levelTag);
		UIEventListener.Get(gameObject).onClick += OnDetail;
		UIEventListener.Get(get).onClick += OnGet;
	}

	public void OnEnable()
	{
		UserManager.dailyrewardGet += OnDailiRewardGet;
	}

	public void OnDisable()
	{
		// The icon texture is dropped on disable and set again only by RenderTask.
		gunTexture.mainTexture = null;
		UserManager.dailyrewardGet -= OnDailiRewardGet;
	}

    private void OnDailiRewardGet(ScDailyRewardRet reward)
    {
        // Only a row at status 0 changes, and only on a reply whose successed field is 1.
        if (data.status == 0 && reward.successed == 1)
        {
            data.status = 1;
            Refresh();
        }
    }

	private void OnDetail(GameObject go)
	{
        if (data.reward.rewardItem != 0)
        {
            //赠送道具
            Item item = GameData.instance.getItem(data.reward.rewardItem);
            if (item != null)
            {
                ItemDetailModal modal = (ItemDetailModal)ModalMgr.Load("PackItem",false);
                modal.ShowItem(item);
            }
        }
	}
	
	private void OnGet(GameObject go)
	{
		GsServer.Instance.Send(new CsGetDailyReward());
	}

    private void Refresh()
    {
        LoginReward reward = data.reward;

        // Exactly one state panel is active: 0 shows the claim button, below 0 the locked panel,
        // above 0 the tick.
        get.SetActive(data.status == 0);
        day.SetActive(data.status < 0);
        owned.SetActive(data.status > 0);

        if (reward.rewardItem != 0) // 表示道具类型
        {
            gun.SetActive(true);
            money.SetActive(false);
        }
        else // 有元宝、金币、经验值
        {
            gun.SetActive(false);
            money.SetActive(true);
            GameData.SetIconConceptPrice(moneyIcon, moneyLabel, reward.blueGem, reward.bloodGem, reward.gold);
        }
    }

    protected override IEnumerator RenderTask()
    {
        yield return null; // waiting for UILable.OnEnable

        title.text = TextPool.Get(407, data.reward.day); // 累计登陆N天
        days.text = TextPool.Get(408, data.reward.day); // 第N天
        Refresh();

        if (data != null && data.reward.rewardItem != 0)
        {
            Item item = GameData.instance.getItem(data.reward.rewardItem);
            // A reward item missing from game data leaves the name, level tag and icon unset.
            if (item == null)
                yield break;
            Judger.SetLevelTag(levelTag, item.levelTag);
            gunLabel.text = GameData.ItemName(item, data.reward.time);
            string path = GameData.instance.GetIconPath(item);
            // The icon is loaded through the loader of the dialog current at render time, then
            // read back from AssetLoader by the same path.
            AssetLoader loader = DialogMgr.currentDialog.loader;
            yield return loader.Load(path, true, true);
            gunTexture.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
    }
}
