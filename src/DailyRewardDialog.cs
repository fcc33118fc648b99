/*
 * Shows the daily login reward slots and claims today's reward. Show(int, bool) stores the day
 * count and claimed flag, and OnEnable starts the Show coroutine. After a short delay, that
 * coroutine preloads each reward icon and renders every slot as past, today or future. The button
 * either closes the dialog or sends a claim request, whose reply arrives through
 * UserManager.dailyrewardGet only while the dialog is enabled. DailyRewardItem draws and greys out
 * a single slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.user;

public class DailyRewardDialog : Dialog
{
    public DailyRewardItem[] dailyRewardItems;
    public UILabel btnLabel;
    public GameObject getPriceBtn;

    private int accDay;
    private bool isTodayRewarded;

    public GameObject waiting;
    private bool rendering;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(getPriceBtn).onClick += onGetPrice;
    }

    /// <summary>
    /// Only stores the values; the Show coroutine reads them after its 0.3 s wait.
    /// </summary>
    public void Show(int accDay, bool isTodayRewarded)
    {
        this.accDay = accDay;
        this.isTodayRewarded = isTodayRewarded;
    }

    IEnumerator Show()
    {
        yield return new WaitForSeconds(0.3f);

        btnLabel.text = isTodayRewarded ? TextPool.Get(105):TextPool.Get(106);
        
        var loginRewards = GameData.instance.loginReward;

        waiting.SetActive(true);
        rendering = true;
        // Icons for positive reward items load one at a time so Render can fetch them afterwards;
        // loginRewards needs at least as many entries as dailyRewardItems.
        for (int i = 0; i < dailyRewardItems.Length; i++)
		{
            if (loginRewards[i].rewardItem > 0)
            {
                yield return StartCoroutine(dailyRewardItems[i].Prepare(loginRewards[i].rewardItem));
            }
		}

        // Index of today's slot. With accDay 3 and today unclaimed, curDay is 3: slots 0 to 2 show
        // as claimed and slot 3 is highlighted. Once claimed, curDay is 2.
        int curDay = isTodayRewarded ? accDay-1:accDay;
        for (int i = 0; i < dailyRewardItems.Length; i++)
		{
            dailyRewardItems[i].Render(loginRewards[i], i < curDay, i == curDay, isTodayRewarded);
		}

        waiting.SetActive(false);
        rendering = false;
    }

    /// <summary>
    /// Before claiming, the button sends the request and leaves the dialog open for the reply;
    /// afterwards it closes the dialog.
    /// </summary>
    void onGetPrice(GameObject sender)
    {
        if (isTodayRewarded)
        {
            DialogMgr.Hide(this, true);
        }
        else
        {
            GsServer.Instance.Send(new CsGetDailyReward());
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();

        UserManager.dailyrewardGet += OnDailiRewardGet;

        StartCoroutine(Show());
    }

    public override void onClose()
    {
        DialogMgr.Hide(this, true);
    }

    public override void OnDisable()
    {
        base.OnDisable();

        UserManager.dailyrewardGet -= OnDailiRewardGet;

        // The coroutine may stop before it hides the indicator, so the indicator is hidden here.
        if (rendering)
        {
            waiting.SetActive(false);
        }
    }

    /// <summary>
    /// Only a reply with successed equal to 1 counts. Slot accDay is today's unclaimed slot in
    /// Show, and setting isTodayRewarded makes the button close the dialog on the next press.
    /// </summary>
    void OnDailiRewardGet(ScDailyRewardRet reward)
    {
        if (reward.successed == 1)
        {
            dailyRewardItems[accDay].SetRewarded();
            btnLabel.text = TextPool.Get(105);

            isTodayRewarded = true;

            //talkingdata
            string eventname = "dailyReward";
            Dictionary<string, object> eventarg = new Dictionary<string, object>();
            // Reports the claim to TalkingData with the server's accday as the day.
            eventarg.Add("day", reward.accday);
            TalkingDataGA.OnEvent(eventname, eventarg);
        }
    }
}

/// <summary>
/// One reward slot; Awake needs child objects named DayLabel, Box and Current.
/// </summary>
public class DailyRewardItem : MonoBehaviour
{
    public UISprite rewardIcon;
    public UITexture itemIcon;

    public UISprite rewarded;
    public UILabel itemName;

    /// <summary>
    /// Captured on each enable; SetRewarded shrinks the claimed mark from three times this scale
    /// back to it over one second.
    /// </summary>
    private Vector3 rewardedScale;

    private UILabel day;
    private UISprite bg;

    private GameObject check;

    const string BG_Green = "BG_PrizeItem_1";
    const string BG_Cooked = "BG_PrizeItem_2";
    public void Awake()
    {
        day = transform.FindChild("DayLabel").GetComponent<UILabel>();
        bg = transform.FindChild("Box").GetComponent<UISprite>();
        check = transform.FindChild("Current").gameObject;

        bg.spriteName = BG_Green;
        check.SetActive(false);
        rewardIcon.MakePixelPerfect();
        day.effectDistance = new Vector2(0.5f, 0.5f);
    }

    public void OnEnable()
    {
        rewarded.gameObject.SetActive(false);
        rewardedScale = rewarded.transform.localScale;
    }

    /// <summary>
    /// Also swaps the today highlight back to the plain background.
    /// </summary>
    public void SetRewarded()
    {
        Rewarded(true);
        bg.spriteName = BG_Green;
        TweenScale.Begin(rewarded.gameObject, 1.0f, rewardedScale*3, rewardedScale);
    }

    /// <summary>
    /// Loads the icon into the window loader so Render can read it with AssetLoader.getResource.
    /// </summary>
    public IEnumerator Prepare(int itemId)
    {
        var item = GameData.instance.getItem(itemId);
        var path = GameData.instance.GetIconPath(item);
        var loader = WindowMgr.current.loader;
        yield return loader.Load(path, true, true);
    }

    public void Render(LoginReward loginReward, bool isRewarded, bool isToday, bool isTodayRewarded)
    {
        // A slot reads as claimed when its day is past, or when it is today and today is already
        // claimed.
        Rewarded(isRewarded || (isToday && isTodayRewarded));

        var confirm = isToday && !isTodayRewarded;

        bg.spriteName = confirm ? BG_Cooked : BG_Green;


        if (itemIcon != null)
        {
            var item = GameData.instance.getItem(loginReward.rewardItem);
            if (item != null)
            {
                var path = GameData.instance.GetIconPath(item);
                var texture = AssetLoader.getResource<Texture>(path);

                itemIcon.mainTexture = texture;
                itemIcon.gameObject.SetActive(true);
                // May be overwritten below by a currency amount.
                itemName.text = item.name;
            }
            else
            {
                itemIcon.gameObject.SetActive(false);
            }
            
        }

        if (rewardIcon != null)
        {
            bool hasReward = true;
            // Only the first positive amount among blue gem, blood gem and gold is shown. Amounts
            // of 0, 5 and 100 show the white gem icon labelled 5.
            if (loginReward.blueGem > 0)
            {
                rewardIcon.spriteName = "Icon_Bluegem";
                itemName.text = loginReward.blueGem.ToString();
            }
            else if (loginReward.bloodGem > 0)
            {
                rewardIcon.spriteName = "Icon_whitegem";
                itemName.text = loginReward.bloodGem.ToString();
            }
            else if (loginReward.gold > 0)
            {
                rewardIcon.spriteName = "Icon_gold";
                itemName.text = loginReward.gold.ToString();
            }
            else
            {
                hasReward = false;
            }

            rewardIcon.gameObject.SetActive(hasReward);
        }
    }

    /// <summary>
    /// Blanks the slot until the next Render.
    /// </summary>
    public void OnDisable()
    {
        rewarded.gameObject.SetActive(false);
        if (itemName != null)
        {
            itemName.text = string.Empty;
        }

        if (rewardIcon != null)
        {
            rewardIcon.gameObject.SetActive(false);
        }

        if (itemIcon != null)
        {
            itemIcon.mainTexture = null;
        }
    }

    /// <summary>
    /// Greys the slot's widgets when claimed; otherwise restores white with cyan and yellow
    /// outlines.
    /// </summary>
    private void Rewarded(bool isRewarded)
    {
        check.SetActive(isRewarded);
        rewarded.gameObject.SetActive(isRewarded);

        UIWidget[] widgets = gameObject.GetComponentsInChildren<UIWidget>();

        if (isRewarded)
        {
            bg.color = Color.gray;
            rewardIcon.color = Color.gray;
            day.color = Color.gray;
            day.effectColor = Color.gray;
            itemName.color = Color.gray;
            itemName.effectColor = Color.gray;
        }
        else
        {
            bg.color = Color.white;
            rewardIcon.color = Color.white;
            day.color = Color.white;
            day.effectColor = Color.cyan;
            itemName.color = Color.white;
            itemName.effectColor = Color.yellow;
        }
    }
}
