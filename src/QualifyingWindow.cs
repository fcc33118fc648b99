/*
 * Ranking room window that shows the team members in itemSlots and the ready, invite and rule
 * buttons. Its header shows the player's placement progress or tier, or match details when
 * RankType is 2. Team updates from RankManager restart slot rendering, while rank, fight and
 * placement events refresh only the header. Events are attached in OnEnable and removed in
 * OnDisable, which also re-enables the main toolbar and hides the slots.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.fight;
using com.syvanex.user;
using UnityEngine;

public class QualifyingWindow : Window
{
    public QualifyingMember[] itemSlots;

    public UIImageButton ready;

    public UIImageButton invite;

    public UIImageButton rule;

    public UILabel title;

    public UILabel note;

    public UILabel score;

    public UILabel remain;

    public UITexture iconTier;

    public GameObject rankTitle;

    public GameObject matchTitle;

    public UILabel leagueScore;
    
    [HideInInspector]
    public bool isQuickJoin;

    private static void onReady(GameObject sender)
    {
		// With RankType 2, readying needs at least four team members; fewer shows text 30060.
		if (RankManager.RankType == 2 && RankManager.rankplayers.Count < 4)
		{
			Callboard.Show(30060);
			return;
		}
		RankManager.Ready();
    }

    private static void onInvite(GameObject sender)
    {
        // A team of five or more cannot invite, and text 582 is shown instead.
        if (RankManager.rankplayers.Count >= 5)
        {
            Callboard.Show(582);
            return;
        }
        GiftPersonDialog.Show(GiftPersonDialog.Style.Invite_Rank);
    }

    private static void OnRule(GameObject sender)
    {
        // RankType values 1 and 2 share the Friendship help; values other than 0, 1 and 2 show
        // nothing.
        switch (RankManager.RankType)
        {
			case 0:
            	HelpDialog.Help(HelpDialog.Type.Qualifying);
            	break;
            
			case 1:
				HelpDialog.Help(HelpDialog.Type.Friendship);
				break;
            
			case 2:
				HelpDialog.Help(HelpDialog.Type.Friendship);
				break;
        }
    }

    public override void Awake()
    {
        base.Awake();

		UIEventListener.Get(ready.gameObject).onClick += onReady;
		UIEventListener.Get(invite.gameObject).onClick += onInvite;
		UIEventListener.Get(rule.gameObject).onClick += OnRule;
		title.lineWidth = 0;
    }

    /// <summary>
    /// Team-change handler, separate from the header's OnRankChanged. It stops any slot rendering
    /// in progress so the slots are refilled from the current team.
    /// </summary>
    void onRankChanged()
    {
        StopAllCoroutines();
        if (IsPrepared())
        {
            StartCoroutine(Render());
        }
    }

    protected override IEnumerator RenderTask()
    {
		

		// Slots are reactivated here because OnDisable deactivates them.
		foreach (QualifyingMember itemSlot in itemSlots)
		{
			itemSlot.gameObject.SetActive(true);
		}

		List<RankPlayerInfo> players = RankManager.rankplayers;
		int i = 0;
		// Slots are filled one at a time in team order, each waiting for its icons to load. Slots
		// beyond the team size are cleared so they show NoPlayer.
		foreach (RankPlayerInfo playerInfo in players)
		{
			QualifyingMember itemSlot = itemSlots[i++];
			itemSlot.SetDataSource(playerInfo);
			yield return StartCoroutine(itemSlot.Render());
		}
		while (i < itemSlots.Length)
		{
			itemSlots[i++].Clear(loader);
		}

        NGUITools.SetActive(invite.gameObject, true);
        // Only the team owner sees the ready button.
        NGUITools.SetActive(ready.gameObject, RankManager.isOwner());

        switch (RankManager.RankType)
        {
			case 0:
				// A quick-joined ranked room readies once automatically and clears the flag, so
				// later renders do not ready again.
				if (isQuickJoin)
				{
					isQuickJoin = false;
					RankManager.Ready();
				}
				leagueScore.gameObject.SetActive(false);
				break;
				
			case 2:
				leagueScore.gameObject.SetActive(true);
				leagueScore.text = TextPool.Get(30061, MatchManager.Detail.point);
				break;
		}
    }

    /// <summary>
    /// Loads the tier icon. If a tier rise is pending, it queues the TierUp dialog once and clears
    /// the flag.
    /// </summary>
    void RenderTierTexture(Tier tier)
    {
		StartCoroutine(LoadTierIcon(GameData.instance.GetTierPath(tier)));
		if (UserManager.isUpTier)
		{
			DialogMgr.queueDialog("TierUp");
			UserManager.isUpTier = false;
		}
    }

	private IEnumerator LoadTierIcon(string iconPath)
    {
		// A null path clears the icon instead of loading one.
		if (iconPath != null)
		{
			yield return loader.Load(iconPath);
            Texture2D texture = AssetLoader.getResource<Texture2D>(iconPath);
			iconTier.mainTexture = texture;
		}
		else
		{
			iconTier.mainTexture = null;
		}
    }

    public void OnEnable()
    {
        CoffeeSportMgr.Clear();

		// The header and title objects depend on RankType: 0 shows rank info and 2 shows match
		// info. Other values leave them as they were.
		switch (RankManager.RankType)
		{
			case 0:
				rankTitle.SetActive(true);
				matchTitle.SetActive(false);
				OnRankChanged();
				break;
			case 2:
				rankTitle.SetActive(false);
				matchTitle.SetActive(true);
				OnMatchStatus();
				break;
		}
        RankManager.onSynRankTeamInfo += onRankChanged;
        WindowMgr.onWindowChanged += onWindowChanged;
		MatchManager.DetailChanged += OnMatchStatus;

		UserManager.onFightStat += OnFightStat;
		UserManager.RankDingJiChanged += OnRankDingJiChanged;

        MainUI.mainUI.SetToolbarEnableStates(false,false);
    }

	void OnMatchStatus()
	{
		// Acts only for RankType 2: it shows the match title and the remaining count through text
		// 561, and empties the rank fields.
		if (RankManager.RankType == 2)
		{
			title.text = TextPool.GetConcept(87);
			note.text = string.Empty;
			score.text = string.Empty;
			remain.gameObject.SetActive(true);
			remain.text = TextPool.Get(561, FightManager.MatchRemain);
		}
	}

	private void OnFightStat (ScFightStat stat)
	{
		OnRankChanged();
	}

	private void OnRankDingJiChanged ()
	{
		OnRankChanged();
	}

	/// <summary>
	/// Header refresh. Until completed reaches maxnum, it shows placement progress through text 837
	/// and no tier icon. After that it shows the tier name and the progress within the tier.
	/// Example: with tier score 1000, next tier 1500 and 1200 points, it shows "200 / 500".
	/// </summary>
	private void OnRankChanged()
	{
		ScRankDingji dingji = UserManager.DingJi;
		if ( dingji.completed < dingji.maxnum )
		{
			title.text = TextPool.GetConcept(168);
			note.text = TextPool.Get(837, dingji.completed, dingji.maxnum);
			score.text = string.Empty;
			remain.text = string.Empty;
			iconTier.mainTexture = null;
		}
		else
		{
			title.text = TextPool.GetConcept(79);
			
			Tier tier = GameData.instance.GetTierByScore(UserManager.RankPoint);
			note.text = tier.name;
			int nextTier = GameData.instance.GetTierScore(tier.id + 1);
			// When the next tier's score is not higher than the current one, the progress text is
			// left blank.
			if (nextTier > tier.score)
			{
				score.text = (UserManager.RankPoint - tier.score) + " / " + (nextTier - tier.score);
			}
			else
			{
				score.text = string.Empty;
			}
			remain.gameObject.SetActive(false);
			remain.text = string.Empty;
			
			RenderTierTexture(tier);
		}
	}

	public override void OnDisable()
    {
        base.OnDisable();
        RankManager.onSynRankTeamInfo -= onRankChanged;
        WindowMgr.onWindowChanged -= onWindowChanged;
		MatchManager.DetailChanged -= OnMatchStatus;
		UserManager.onFightStat -= OnFightStat;
		UserManager.RankDingJiChanged -= OnRankDingJiChanged;
		
        // Restores the toolbar that OnEnable disabled.
        MainUI.mainUI.SetToolbarEnableStates(true,false);
        
		foreach (QualifyingMember itemSlot in itemSlots)
		{
			itemSlot.gameObject.SetActive(false);
		}
        
		// The quick-join flag does not carry over to the next time the window opens.
		isQuickJoin = false;
		iconTier.mainTexture = null;
	}
	
	/// <summary>
	/// Any window change while this window is enabled leaves the room. The current room and rank
	/// team are reset, and an open RankMatchDialog is hidden.
	/// </summary>
	private void onWindowChanged(Window window)
	{
		CurrentRoom.Reset();
		RankManager.Clear();
		RankMatchDialog modal = DialogMgr.currentDialog as RankMatchDialog;
		if (modal != null)
		{
			DialogMgr.Hide(modal, false);
		}
	}
}
