/*
 * Builds the game's main lobby screen, a quick-mode picker dialog and the list items inside that
 * picker. MainWindow wires each lobby button to a window or dialog in Awake and keeps red-dot
 * flags (talent, prizes, gacha, mail, match) in step with static manager events. It subscribes to
 * those events in OnEnable and removes them in OnDisable, and the reward and user-info handlers
 * live from Awake to OnDestroy. Picking a mode in QuickModeDlg calls UserManager.QuickChange, and
 * MainWindow reacts through QuickModeChanged by relabelling the quick button and opening the
 * matching game flow.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


using com.syvanex.data;
using com.syvanex.user;



/// <summary>
/// Lobby window. Each *Flag field is a FlagHolder on a button, and FlagHolder.Changed switches its
/// badge on or off.
/// </summary>
public class MainWindow : Window
{
    public GameObject weekCard;
    public GameObject vipGift;
    public GameObject firstCharge;
    public UISprite chargeIcon;
    public GameObject annonce;
    public GameObject gacha;
    public GameObject onlinePrize;
    public GameObject activity;
    public GameObject equip;
    public GameObject talent;
    public GameObject ranking;
    public GameObject dailyTask;

    public GameObject quickGame;
    public UILabel quickMode;
    public GameObject quickOption;
    public GameObject advertise;

    FlagHolder talentFlag;
    FlagHolder onlineFlag;
    FlagHolder gachaFlag;
    FlagHolder mailFlag;
    FlagHolder matchFlag;
    public UISprite firstChargeSprite;
    public GameObject firstChargeRewardObject;
    public GameObject levelupRewardObject;
    public GameObject mailboxObject;
    public GameObject helpBtn;
	public GameObject matchObj;
    EffectDynHolder matchDynFx;

    private GameObject championCup;
	/// <summary>
	/// Starting local positions of the level-up, mailbox and help buttons, captured in Awake.
	/// Reposition packs the visible buttons into these slots in this order.
	/// </summary>
	readonly Vector3[] rwardPos = new Vector3[3];

    private void OnHome(GameObject go)
    {
        GWPlugin.openUrl("http://www.portal.example");
    }

    public override void Awake()
    {
        base.Awake();
        
        // In review mode the week-card button is only hidden; its click handler is still
        // registered below.
        if (GlobalConfigs.isInReview)
        { 
            weekCard.gameObject.SetActive(false);
        }
        UIEventListener.Get(weekCard).onClick += OnWeekCard;
        UIEventListener.Get(vipGift).onClick += OnVipGift;
        UIEventListener.Get(firstCharge).onClick += OnFirstCharge;
        UIEventListener.Get(annonce).onClick += OnAnnounce;
        UIEventListener.Get(gacha).onClick += OnGacha;
        UIEventListener.Get(onlinePrize).onClick += OnlinePrize;
        UIEventListener.Get(activity).onClick += OnActivity;
        UIEventListener.Get(equip).onClick += OnEquip;
        UIEventListener.Get(talent).onClick += OnTalent;
        UIEventListener.Get(ranking).onClick += OnRanking;
        UIEventListener.Get(dailyTask).onClick += OnDailyTask;
        UIEventListener.Get(advertise).onClick += OnAdvertise;

        UIEventListener.Get(quickGame).onClick += OnQuickGame;
        UIEventListener.Get(quickOption).onClick += OnQuickOption;

        talentFlag = talent.GetComponent<FlagHolder>();
        onlineFlag = onlinePrize.GetComponent<FlagHolder>();
        gachaFlag = gacha.GetComponent<FlagHolder>();
        mailFlag = mailboxObject.GetComponent<FlagHolder>();
        matchFlag = matchObj.GetComponent<FlagHolder>();

        // The first-charge reward button always starts hidden. RefreshRewardState relies on this
        // when it decides where to put the level-up button.
        firstChargeRewardObject.SetActive(false);

        levelupRewardObject.SetActive(false);
        
        helpBtn.SetActive(true);

        // These two handlers stay attached until OnDestroy, not OnDisable, so reward state keeps
        // updating while the window is hidden.
        UserManager.onUserInfoLoaded += RefreshRewardState;
        RechargeData.OnCashGemFetched += RefreshRewardState;

        UIEventListener.Get(firstChargeRewardObject).onClick += OnFirstChargeReward;
        UIEventListener.Get(levelupRewardObject).onClick += OnLevelupReward;
        UIEventListener.Get(mailboxObject).onClick += OnMailBox;
        UIEventListener.Get(helpBtn).onClick += OnHelp;

        if(matchObj!=null)
        {
			UIEventListener.Get(matchObj).onClick += OnMatch;
        }

		// Must run before any Reposition call, since Reposition only reads these captured slots.
		rwardPos[0] = levelupRewardObject.transform.localPosition;
		rwardPos[1] = mailboxObject.transform.localPosition;
		rwardPos[2] = helpBtn.transform.localPosition;

        // The dynamic effect is created only when the match button has no EffectHolder. OnEnable
        // and OnDisable then attach and detach it, and both skip it while matchDynFx is null.
        var fx = matchObj.GetComponent<EffectHolder>();
        if (fx == null)
        {
            matchDynFx = matchObj.GetComponent<EffectDynHolder>();
            if (matchDynFx == null) matchDynFx = matchObj.AddComponent<EffectDynHolder>();
            matchDynFx.fxName = "P_NewButton06";
            matchDynFx.loader = loader;
        }

        // The ChampionCup, facebook and links children are optional. Each one is wired only if
        // FindChild finds it.
        var T = transform.FindChild("Center/ChampionCup");
        if (T != null)
        {
            championCup = T.gameObject;
            UIEventListener.Get(championCup).onClick += OnChampionCup;
        }

        T = transform.FindChild("Center/facebook");
        if(T != null)
        {
            UIEventListener.Get(T.gameObject).onClick += OnFaceBook;
        }

        T = transform.FindChild("Center/links");
        if(T != null)
        {
            UIEventListener.Get(T.gameObject).onClick += OnHome;
        }

     }

    private void OnFaceBook(GameObject go)
    {
        GWPlugin.openFaceBook();
    }

    private void OnLevelupReward(GameObject go)
    {
        DialogMgr.queueDialog("LevelUpBouns");
    }

    private void OnFirstChargeReward(GameObject go)
    {
        DialogMgr.queueDialog("FirstRecharge");
    }

    private void OnMailBox(GameObject go)
    {
        WindowMgr.LoadWindow("MailBoxWindow");
    }

    private void OnHelp(GameObject go)
    {
        ThirdPartyDelegate.Instance.openHelp();
    }

    private void OnMatch(GameObject go)
    {
        WindowMgr.LoadWindow("MatchWindow");
    }
    private void OnChampionCup(GameObject go)
    {
        WindowMgr.LoadWindow("CCWindow");
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        UserManager.onUserInfoLoaded -= RefreshRewardState;
        RechargeData.OnCashGemFetched -= RefreshRewardState;

    }


    /// <summary>
    /// Waits one frame, then pulls the current state of every badge and button.
    /// FirstRechargeChanged is subscribed here and removed in OnDisable.
    /// </summary>
    protected override IEnumerator RenderTask()
    {
        yield return 0;

        OnRechangeCharged();
        RechargeManager.FirstRechargeChanged += OnRechangeCharged;

        PointChanged();

        OnlineChanged();
        UserManager.CheckShowAnnouce();

        UserManager.TrytTriggerWeaponInstrument();
        OnGachaChanged();
        
        RefreshRewardState();

        // The -1 argument is ignored; OnMailAttached only re-reads the mail state.
        OnMailAttached(-1);   // 加载邮件状态
        
        RefreshMatchState();
    }


	/// <summary>
	/// Badges the match button when league status is 0 and the player has no qualifier, or when
	/// status is -3 or -2 and Detail reports fights left. Example: status -2 with leftfightnum 2
	/// shows the badge, and any other status clears it.
	/// </summary>
	void RefreshMatchState()
	{
		var status = MatchManager.LeagueStatus.curstatus;

        var hasFlag = false;

		switch(status)
		{
			case 0:
                if(!MatchManager.HasQualifier)
                {
                    hasFlag = true;
                }
				break;
			case -3:
			case -2:
                {
                    if(MatchManager.Detail!=null && MatchManager.Detail.leftfightnum>0)
                    {
                        hasFlag = true;
                    }
                }
				break;
            default:
                break;
        }

		FlagHolder.Changed(matchFlag, hasFlag);

	}

    /// <summary>
    /// Runs after user info or cash-gem totals load. The recharge sprite changes only for totals
    /// from 600 to 7800: 1000 switches it to BTN_Recharge, while 500 or 8000 leave it as it was.
    /// </summary>
    void RefreshRewardState()
    {
        if ( RechargeData.cashgemall >= 0 && RechargeData.cashgemall <= 7800 )
        {
            if ( RechargeData.cashgemall >= 600 )
            {
                firstChargeSprite.spriteName = "BTN_Recharge";
            }
        }

        // The level-up reward stays visible while the player's rank is below 30. It is first
        // placed at the first-charge button's world position when that button is hidden.
        // Reposition then runs and sets its local position from the saved slots.
        if ( UserManager.userInfo.pro != null && UserManager.userInfo.pro.rank < 30 )
        {
            levelupRewardObject.SetActive(true);

            if (!firstChargeRewardObject.activeSelf)
            {
                levelupRewardObject.transform.position = firstChargeRewardObject.transform.position;
            }
        }
        else
        {
            if (levelupRewardObject.activeSelf)
            {
                levelupRewardObject.SetActive(false);
            }
        }

        Reposition();
    }

    public void OnEnable()
    {
        ActivityManager.DailyTaskAdvance += this.DailyTaskAdvance;
        TalentManager.PointChanged += this.PointChanged;
        UserManager.dailyrewardGet += OnDailiRewardGet;
        UserManager.QuickModeChanged += OnQuickModeChanged;
        MailManager.MailNotify += OnMailNotify;
        MailManager.MailAttached += OnMailAttached;
        if(matchDynFx != null)
        {
            matchDynFx.Attach();
        }
    }

    /// <summary>
    /// Fills the saved slots in order and skips hidden buttons. Example: with the level-up button
    /// hidden, the mailbox takes slot 0 and help takes slot 1. The help button never advances the
    /// index because it is the last button.
    /// </summary>
    void Reposition()
    {
        int i = 0;
        
        if (levelupRewardObject.activeSelf) { levelupRewardObject.transform.localPosition = rwardPos[i++]; };
        if (mailboxObject.activeSelf) { mailboxObject.transform.localPosition = rwardPos[i++]; }
        if (helpBtn.activeSelf) { helpBtn.transform.localPosition = rwardPos[i]; }

	}

    public override void OnDisable()
    {
        base.OnDisable();

        ActivityManager.DailyTaskAdvance -= this.DailyTaskAdvance;
        TalentManager.PointChanged -= this.PointChanged;
        UserManager.dailyrewardGet -= OnDailiRewardGet;
        RechargeManager.FirstRechargeChanged -= this.OnRechangeCharged; 
        UserManager.QuickModeChanged -= OnQuickModeChanged;
        MailManager.MailAttached -= OnMailAttached;
        MailManager.MailNotify -= OnMailNotify;

        // Clears every badge on disable, so RenderTask must run again to restore them.
        FlagHolder.Changed(talentFlag, false);
        FlagHolder.Changed(onlineFlag, false);
        FlagHolder.Changed(gachaFlag, false);
        FlagHolder.Changed(mailFlag, false);
        FlagHolder.Changed(matchFlag, false);

        if(matchDynFx != null)
        {
            matchDynFx.Detach();
        }


    }

    void PointChanged()
    {
        // When Talent is not unlocked the flag is left unchanged rather than cleared.
        if (Deblocker.CheckOpen("Talent"))
        {
            FlagHolder.Changed(talentFlag, TalentManager.PointAvailable);
        }
    }
    void OnGachaChanged()
    {
        FlagHolder.Changed(gachaFlag, ActivityManager.HasFreeGacha);
    }
    void DailyTaskAdvance(int taskid)
    {
        UpdatePrizeState();
    }
    void OnlineChanged()
    {
        UpdatePrizeState();
    }
    void OnDailiRewardGet(ScDailyRewardRet reward)
    {
        UpdatePrizeState();
    }

    /// <summary>
    /// The online-prize badge shows if any of three things holds: the daily reward is unclaimed
    /// (rewarded == 0), an online reward time is set and has passed, or a daily task is available.
    /// Example: nextOnlineRewardTime 120 with realtime 150 shows the badge, and a time of 0 counts
    /// as none pending.
    /// </summary>
    void UpdatePrizeState()
    {
        bool hasPrize = (UserManager.scDailyRewardInfo != null && UserManager.scDailyRewardInfo.rewarded == 0) ||
            (0 < UserManager.nextOnlineRewardTime && UserManager.nextOnlineRewardTime <= Time.realtimeSinceStartup) ||
            ActivityManager.IsDailyTaskAvail;
        FlagHolder.Changed(onlineFlag, hasPrize);
    }
    void OnRechangeCharged()
    {
        if (chargeIcon != null)
        {
            chargeIcon.gameObject.SetActive(!RechargeManager.HasFirstRecharge);
        }
    }

    void OnWeekCard(GameObject go)
    {
        WindowMgr.LoadWindow("WeekCardWindow");        
    }
    void OnVipGift(GameObject go)
    {
        // The packs panel is rendered before the form is shown. Nothing happens if the form cannot
        // be obtained.
        ActivityForm wnd = WindowMgr.GetWindow("ActivityForm") as ActivityForm;
        if (wnd != null)
        {
            wnd.Render(ActivityForm.PanelType.Packs);
            WindowMgr.Show(wnd);
        }
    }
    void OnFirstCharge(GameObject go)
    {
        RechargeManager.GoRecharge(true);
    }
    void OnAnnounce(GameObject go)
    {
        DialogMgr.Load("Annoncement");
    }

    void OnGacha(GameObject go)
    {
        WindowMgr.LoadWindow("GachaWindow");
    }
    void OnlinePrize(GameObject go)
    {
        WindowMgr.LoadWindow("PrizeWindow");
    }
    void OnActivity(GameObject go)
    {
        WindowMgr.LoadWindow("RouletteWindow");
    }
    void OnEquip(GameObject go)
    {
        WindowMgr.LoadWindow("EquipWindow");
    }
    void OnTalent(GameObject go)
    {
        if (Deblocker.CheckOpen("Talent", true))
        {
            WindowMgr.LoadWindow("TalentWindow");
        }
    }
    void OnRanking(GameObject go)
    {
        WindowMgr.LoadWindow("RankingWindow");

    }
    void OnDailyTask(GameObject go)
    {
        WindowMgr.LoadWindow("BarrackWindow");
    }

    void OnAdvertise(GameObject go)
    {
    }

    /// <summary>
    /// Fires after QuickChange. It updates the label and starts the chosen mode right away, so
    /// picking a mode in QuickModeDlg both selects it and launches it.
    /// </summary>
    void OnQuickModeChanged(int modeid)
    {
        QuickGame game = GameData.instance.GetQuickGame(modeid);
        this.quickMode.text = game.name;

        GoQuickGame(game);
    }

    void OnMailNotify()
    {
        // The mailbox badge shows when there is any mail in the list or any unread mail.
        // OnMailAttached uses the same rule.
        FlagHolder.Changed(mailFlag, MailManager.maillist.Count > 0 || MailManager.UnReads);
    }

    void OnMailAttached(int ret)
    {
        FlagHolder.Changed(mailFlag, MailManager.maillist.Count > 0 || MailManager.UnReads);
    }

    /// <summary>
    /// Checks the mode's flags in priority order: rank, then champion, then match, and otherwise a
    /// mapping quick room. A ranked mode with no sub-modes opens the qualifying window only if
    /// ranking is open. It calls RankManager.Create(0) and marks the window for quick join before
    /// showing it.
    /// </summary>
    void GoQuickGame(QuickGame quick)
    {
        if (quick.rank > 0)
        {
            if (quick.mode.Count == 0)
            {
                if (FightManager.IsRankOpen())
                {
                    QualifyingWindow wnd = WindowMgr.GetWindow("QualifyingWindow") as QualifyingWindow;
                    if (wnd != null)
                    {
                        RankManager.Create( 0 );
                        wnd.isQuickJoin = true;
                        WindowMgr.Show( wnd );
                    }
                }
            }
            else
            {
                DialogMgr.Load("MatchModeCreate");
            }
        }
        else if (quick.champion > 0)
        {
            WindowMgr.LoadWindow("CCWindow");
        }else if (quick.match > 0)
        {
                WindowMgr.LoadWindow("MatchWindow");
            }
        else
        {
            QuickRoomForm.Show(QuickRoomForm.Type.Mapping, true);
        }
    }

    void OnQuickGame(GameObject go)
    {
        FightManager.ShowLine(true);
    }

    void OnQuickOption(GameObject go)
    {
        QuickModeDlg.Show(QuickModeDlg.Type.Guide);
    }
}

/// <summary>
/// Picker for quick-game or filter modes, chosen by the static type set in Show before the dialog
/// loads.
/// </summary>
public class QuickModeDlg : Dialog
{
	public enum Type
	{
		Guide,
		Filter
	}
	/// <summary>
	/// Static so that Show can set it before DialogMgr creates the dialog; OnShowDialog reads it
	/// afterwards.
	/// </summary>
	public static Type type = Type.Guide;
	public static void Show (Type t)
	{
		type = t;
		DialogMgr.Load("QuickMode");
	}


    public QuickModeMgr quickModes;
    public FilterModeMgr filterModes;

	public override void Awake()
	{
		InitLoader();

        // 过滤模式 界面
		if (filterModes==null)
		{
			var go = transform.FindChild("Filters").gameObject;
			// Uses an existing FilterModeMgr on the Filters child, or builds one through
			// Util.UnmarshalBehaviourAsType if there is none.
			if ((filterModes = go.GetComponent<FilterModeMgr> ()) == null)
			{
				filterModes = Util.UnmarshalBehaviourAsType<FilterModeMgr> (go);
			}
		}

		quickModes.onItemSelected += OnItemSelected;
		filterModes.onItemSelected += OnFilterSelected;
	}
	public override void OnEnable()
	{
        base.OnEnable();
		// A click on the dimmed background closes the dialog. OnDisable clears the delegate so it
		// does not outlive the dialog.
		UIDimmer.instance.backgroundClickedDelegate = onClose;
		
	}
	public override void OnDisable()
	{
		base.OnDisable();
		UIDimmer.instance.backgroundClickedDelegate = null;
	}

    /// <summary>
    /// Fills only the list that matches type with the values from GameData and starts its render
    /// coroutine on this dialog.
    /// </summary>
    public void OnShowDialog()
	{
		switch (type)
		{
			case Type.Guide:
				var list = GameData.instance.quickGames.Values;
				quickModes.SetDataSouce (list);
                StartCoroutine(quickModes.RenderTask());
				break;
			case Type.Filter:
                var list2 = GameData.instance.filterModes.Values;
				filterModes.SetDataSouce (list2);
                StartCoroutine(filterModes.RenderTask());
                break;
		}
	}

	/// <summary>
	/// A null item is ignored. Otherwise the mode id goes to UserManager.QuickChange and the dialog
	/// closes.
	/// </summary>
	void OnItemSelected(BaseListItem<QuickGame> item)
	{
		if (item != null)
		{
            UserManager.QuickChange(item.data.id);
			onClose();
		}
	}

	/// <summary>
	/// Filter modes go through the same QuickChange call as quick games.
	/// </summary>
	void OnFilterSelected(BaseListItem<FilterMode> item)
	{
		if (item != null)
		{
            UserManager.QuickChange(item.data.id);
			onClose();
		}
	}
}

/// <summary>
/// One row of the quick-mode list, showing the mode's name, an optional New marker and an icon
/// texture.
/// </summary>
public class QuickModeItem : BaseListItem<QuickGame>
{
	public UILabel Name;
	public UITexture Icon;

	public override void Awake()
	{
		base.Awake ();
		if (Icon == null)
		{
			// Falls back to the ModeTexture child when no icon is assigned.
			Icon = transform.Find("ModeTexture").GetComponent<UITexture>();
		}
	}
	protected override IEnumerator RenderTask()
	{
		Name.text = data.name;
        // A positive state shows the New marker if the child exists. This method never hides it.
        if (data.state > 0)
        {
            var tmp = transform.FindChild("New");
            if(tmp != null)
            {
                tmp.gameObject.SetActive(true);
            }
        }
		// Loads the icon through the loader of the current dialog, so it assumes the dialog
		// hosting this list is the current one. The texture is assigned only after the load
		// finishes.
		var loader = DialogMgr.currentDialog.loader;
		var path = string.Format("UI/Images/QuickMode/{0}", data.tex);
		yield return loader.Load(path, true);
		Icon.mainTexture = AssetLoader.getResource<Texture2D> (path);
	}

}

/// <summary>
/// Quick-game list used by QuickModeDlg.quickModes, with all behaviour coming from
/// ListComponent&lt;QuickGame&gt;.
/// </summary>
public class QuickModeMgr : ListComponent<QuickGame>
{

}
