/*
 * Shows the state of a champion cup run for the local team: round progress, reward totals, a
 * bracket panel for the current stage, teammate cards and quick chat. TriggerShow draws the
 * rewards and the current stage and subscribes once to CoffeeSportMgr.RoundChanged. OnEnable and
 * OnDisable add and remove the other CoffeeSportMgr and FormDimmer handlers, and both reset the
 * view through ClearStage. Each stage change stops every running coroutine, clears the bracket
 * panels and picks one of them by the stage number held in CoffeeSportMgr. marshal and unmarshal
 * carry the serialized references through a ResourceHolder array whose slot order both methods
 * must share.
 */
using com.syvanex;
using com.syvanex.data;
using com.syvanex.fight;
using com.syvanex.io;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChampionCupPlanView : FForm, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
	public const int MarshalId = 20;

	public CCRoundProgress round;
	public UILabel prog;
	public UILabel reward_team;
	public UILabel reward_first;
	public UILabel reward_round;
	public GameObject rule;
	public CCChampionFX champion;
	public CCGameRound final;
	public CCGameRound four;
	public CCGameRound eight;
	public GameObject wait;
	public TweenPanel chat;
	public GameObject chatbtn;
	public TweenPanel quickchat;
	public CCQuickChatMgr chatlist;
	public TweenPanel team;
	public GameObject expand;
	public Transform expandIcon;
	public CCMemberInfo[] mates;
	public GameObject quit;

	/// <summary>
	/// True while the chat and team panels are open; flipped by OnExpand and set directly by
	/// ShowTools.
	/// </summary>
	private bool expaned;
	private Vector3 closedAngle;
	private Vector3 expandedAngle;
	/// <summary>
	/// Guards the RoundChanged subscription, so TriggerShow adds the handler only once and
	/// OnDisable removes it only if it was added.
	/// </summary>
	private bool attached;
	/// <summary>
	/// Real-time moment before which background clicks are ignored; set to 120 seconds after each
	/// enable.
	/// </summary>
	private float disabletime;
	private GameObject top;
	private UISprite icon_reward_team;
	private UISprite icon_reward_first;
	private UISprite icon_reward_round;

	public override void Awake()
	{
		base.Awake();
		top = transform.FindChild("Top").gameObject;
		closedAngle = expandIcon.localEulerAngles;
		// The open pose mirrors the closed one: a closed rotation of (0,0,90) gives (0,0,-90).
		expandedAngle = -closedAngle;
		UIEventListener.Get(rule).onClick += OnRule;
		UIEventListener.Get(expand).onClick += OnExpand;
		UIEventListener.Get(quit).onClick += OnQuit;
		UIEventListener.Get(chatbtn).onClick += OnChat;
		// Only the final panel's pairs are forced to a left-right layout here.
		for (int i = 0; i < final.pairs.Length; ++i)
		{
			final.pairs[i].dir = CCGamePair.Direction.LeftRight;
		}
		quickchat.gameObject.SetActive(false);
		chatlist.onItemSelected += OnQuickChatSelected;

		// Reward icons are optional: a missing child path leaves the matching sprite field null.
		Transform pointer = transform.FindChild("Top/Top/Reward/Owned/Icon");

		if (pointer != null)
		{
			icon_reward_team = pointer.GetComponent<UISprite>();
		}

		pointer = transform.FindChild("Top/Top/Reward/Overall/Icon");

		if (pointer != null)
		{
			icon_reward_first = pointer.GetComponent<UISprite>();
		}

		pointer = transform.FindChild("Top/Top/Reward/NextRound/Icon");

		if (pointer != null)
		{
			icon_reward_round = pointer.GetComponent<UISprite>();
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		CoffeeSportMgr.Blocking = true;
		disabletime = Time.realtimeSinceStartup + 120;
		ClearStage();
		quickchat.gameObject.SetActive(false);
		quickchat.TweenFinished = OnChatTweenFinish;
		FormDimmer.BackgroundClicked += OnBackgroundClicked;
		CoffeeSportMgr.RewardChanged += OnRewardChanged;
		CoffeeSportMgr.ChatNotify += OnChatNotify;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		CoffeeSportMgr.Blocking = false;
		FormDimmer.BackgroundClicked -= OnBackgroundClicked;
		CoffeeSportMgr.RewardChanged -= OnRewardChanged;
		CoffeeSportMgr.ChatNotify -= OnChatNotify;
		quickchat.TweenFinished = null;
		ClearStage();
		if (attached)
		{
			attached = false;
			CoffeeSportMgr.RoundChanged -= OnStageChanged;
		}
	}

	public override void TriggerShow()
	{
		base.TriggerShow();
		// Draws the current rewards and stage now instead of waiting for the next RoundChanged
		// event.
		OnRewardChanged();
		OnStageChanged();
		if (!attached)
		{
			attached = true;
			CoffeeSportMgr.RoundChanged += OnStageChanged;
		}
	}

	private void OnBackgroundClicked()
	{
		// Clicking outside closes the view and clears the cup and room state, but only after the
		// 120-second window since OnEnable has passed.
		if (Time.realtimeSinceStartup > disabletime)
		{
			OnHide();
			CoffeeSportMgr.Clear();
			CurrentRoom.instance.Clear();
		}
	}

	private void OnQuit(GameObject go)
	{
		OnHide();
		CoffeeSportMgr.Clear();
		CurrentRoom.instance.Clear();
	}

	private void OnChat(GameObject go)
	{
		quickchat.Show(!quickchat.gameObject.activeSelf);
	}

	private void OnChatTweenFinish()
	{
		chatlist.SetDataSouce(GameData.instance.CCChats);
		StartCoroutine(chatlist.RenderTask());
	}

	private void OnQuickChatSelected(BaseListItem<CCChat> item)
	{
		CoffeeSportMgr.QuickChat(item.data.id);
		// Shows the chosen chat on the local user's own mate card at once, through the same path
		// remote chat notifications use.
		OnChatNotify(UserManager.GetUserId(), item.data.id);
		quickchat.Show(false);
	}

	private void OnChatNotify(int roleid, int chatid)
	{
		// Only the first mate with a matching role id talks; an unknown role id is ignored.
		for (int i = 0; i < mates.Length; ++i)
		{
			if (mates[i].RoleId == roleid)
			{
				mates[i].Talk(chatid);
				break;
			}
		}
	}

	/// <summary>
	/// Resets the labels, round bar, bracket panels and mate cards, and hides the chat and team
	/// panels; runs on both enable and disable.
	/// </summary>
	private void ClearStage()
	{
		round.Clear();
		prog.text = string.Empty;
		reward_team.text = reward_first.text = reward_round.text = "0";
		rule.SetActive(true);
		ClearPlan();
		for (int i = 0; i < mates.Length; ++i)
		{
			mates[i].Clear();
		}
		chat.NoHidden = team.NoHidden = true;
		chat.gameObject.SetActive(false);
		team.gameObject.SetActive(false);
	}

	private void ClearPlan()
	{
		final.Clear(false);
		four.Clear(false);
		eight.Clear(false);
		wait.SetActive(false);
		champion.gameObject.SetActive(false);
		quickchat.Show(false);
	}

	/// <summary>
	/// When shown, the panels jump straight to open or closed and the expand icon snaps instead of
	/// rotating.
	/// </summary>
	private void ShowTools(bool visible, bool open)
	{
		top.SetActive(visible);
		chat.gameObject.SetActive(visible);
		team.gameObject.SetActive(visible);
		if (visible)
		{
			SwitchExpand(open, true);
		}
	}

	private void OnStageChanged()
	{
		// Cancels any earlier bracket render, rise animation or icon rotation before the new stage
		// is drawn.
		StopAllCoroutines();
		ClearPlan();
		ChampionCup info = CoffeeSportMgr.Cup;
		if (info == null)
		{
			return;
		}
		ScChampionCupInfo plan = CoffeeSportMgr.CupInfo;
		if (plan == null)
		{
			// Without match data the run's first stage is shown: with RoundTotal 3, stage is 512 -
			// 3 + 1 = 510, which Render maps to the four panel, and progress starts at 1.
			int stage = 512 - CoffeeSportMgr.RoundTotal + 1;
			round.Set(CoffeeSportMgr.RoundTotal, 1);
			Render(stage, info, EmptyPairs, -1);
			UpdateMates(null);
			wait.SetActive(true);
		}
		else
		{
			// The rule button is hidden once the stage reaches 512.
			rule.SetActive(CoffeeSportMgr.Stage < 512);
			// Counts rounds from the first stage: RoundTotal 3 and Stage 511 give 3 + 511 - 512 =
			// 2.
			int progress = CoffeeSportMgr.RoundTotal + CoffeeSportMgr.Stage - 512;
			round.Set(CoffeeSportMgr.RoundTotal, progress);
			// When not rising, the current stage is drawn as it stands with the wait marker; when
			// rising, RenderRise moves from the previous stage.
			if (!CoffeeSportMgr.Rising)
			{
				Render(plan.stage, info, plan.matchinfo, -1);
				UpdateMates(plan);
				wait.SetActive(true);
			}
			else
			{
				wait.SetActive(false);
				StartCoroutine(RenderRise(info, plan));
				UpdateMates(plan, progress);
			}
		}
	}

	private void UpdateMates(ScChampionCupInfo info, int progress = 0)
	{
		int i = 0;
		if (info != null)
		{
			// True only on the first round of a rising stage; the non-rising call leaves progress
			// at 0, so it is false there.
			bool okback = progress == 1;
			foreach (ChampionCupSelfFightDetail detail in info.selfteaminfo)
			{
				// i++ runs before the last argument is read, so each card gets its 1-based
				// position: the first detail renders mates[0] with 1.
				StartCoroutine(mates[i++].Render(loader, detail, okback, i));
				if (i >= info.selfteaminfo.Count)
				{
					break;
				}
			}
		}
		// Cards beyond the team details, or all of them when info is null, are cleared.
		for (; i < mates.Length; ++i)
		{
			mates[i].Clear();
		}
	}

	/// <summary>
	/// Shared empty pair list passed to Render while no match data exists.
	/// </summary>
	private static readonly LinkedList<ChampionCupMatchPairInfo> EmptyPairs = new LinkedList<ChampionCupMatchPairInfo>();

	private IEnumerator RenderRise(ChampionCup cup, ScChampionCupInfo info)
	{
		// With no previous pairs, or at stage 512 or later, only the current stage is drawn.
		if (info.prematchinfo.Count < 1 || info.stage >= 512)
		{
			Render(info.stage, cup, info.matchinfo, info.lefttime);
		}
		else
		{
			// Otherwise the previous stage's pairs are shown with 0 time left for two seconds,
			// then that panel is hidden and the current stage drawn.
			GameObject prev = Render(info.stage - 1, cup, info.prematchinfo, 0);
			if (prev != null)
			{
				yield return new WaitForSeconds(2);
				prev.SetActive(false);
			}
			Render(info.stage, cup, info.matchinfo, info.lefttime);
		}
	}

	/// <summary>
	/// Activates the panel for the given stage, sets the progress text and starts its render
	/// coroutine, returning the panel so RenderRise can hide it; any other stage number draws
	/// nothing and returns null.
	/// </summary>
	private GameObject Render(int stage, ChampionCup cup, LinkedList<ChampionCupMatchPairInfo> matchinfo, int lefttime)
	{
		switch (stage)
		{
		// Hides the tools and plays the champion effect; OnChampionFinish later shows them again
		// with the panels open.
		case 512:
			prog.text = TextPool.GetConcept(162);
			ShowTools(false, false);
			champion.Finish = OnChampionFinish;
			champion.Play(cup.type);
			return champion.gameObject;
		case 511:
			final.gameObject.SetActive(true);
			prog.text = TextPool.GetConcept(158);
			ShowTools(true, false);
			StartCoroutine(final.Render(loader, cup, matchinfo, lefttime));
			return final.gameObject;
		case 510:
			four.gameObject.SetActive(true);
			prog.text = TextPool.GetConcept(165);
			ShowTools(true, false);
			StartCoroutine(four.Render(loader, cup, matchinfo, lefttime));
			return four.gameObject;
		case 509:
			eight.gameObject.SetActive(true);
			prog.text = TextPool.GetConcept(164);
			ShowTools(true, false);
			StartCoroutine(eight.Render(loader, cup, matchinfo, lefttime));
			return eight.gameObject;
		default:
			return null;
		}
	}

	private void OnChampionFinish()
	{
		ShowTools(true, true);
	}

	private void OnRewardChanged()
	{
		ScChampionCupReward reward = CoffeeSportMgr.Reward;

		// Gem figures win whenever the overall or current-round gem reward is positive; otherwise
		// gold figures and the gold icon are shown, and the team label shows the sum field in both
		// cases.
		if (reward.championallgem > 0 || reward.curgem > 0)
		{
			reward_team.text = reward.sumgem.ToString();
			reward_first.text = reward.championallgem.ToString();
			reward_round.text = reward.curgem.ToString();

			icon_reward_team.spriteName = icon_reward_round.spriteName = icon_reward_first.spriteName = "Icon_Bluegem";
		}
		else
		{
			reward_team.text = reward.sumgold.ToString();
			reward_first.text = reward.championallgold.ToString();
			reward_round.text = reward.curgold.ToString();

			icon_reward_team.spriteName = icon_reward_round.spriteName = icon_reward_first.spriteName = "Icon_gold";
		}
	}

	private void OnRule(GameObject go)
	{
		HelpDialog.Help(HelpDialog.Type.ChampionCup);
		quickchat.Show(false);
	}

	private void OnExpand(GameObject go)
	{
		SwitchExpand(!expaned);
		quickchat.Show(false);
	}

	/// <summary>
	/// force snaps the icon to its end angle; otherwise Switch rotates it over four times the team
	/// panel's delay.
	/// </summary>
	private void SwitchExpand(bool open, bool force = false)
	{
		expaned = open;
		chat.Show(expaned);
		team.Show(expaned);

		if (force)
		{
			expandIcon.localEulerAngles = expaned ? expandedAngle : closedAngle;
		}
		else
		{
			StartCoroutine(Switch(team.delay * 4));
		}
	}

	/// <summary>
	/// Token of the latest Switch coroutine; a newer call makes older ones stop without touching
	/// the icon.
	/// </summary>
	private int switchIndex;

	private IEnumerator Switch(float time)
	{
		Vector3 src = expaned ? closedAngle : expandedAngle;
		Vector3 des = expaned ? expandedAngle : closedAngle;
		int tmpIndex = ++switchIndex;
		float elapse = 0;
		// Vector3.Lerp clamps its factor, so overshooting elapse still ends at des; a time of 0
		// skips the loop and snaps.
		while (tmpIndex == switchIndex && elapse < time)
		{
			yield return null;
			elapse += Time.deltaTime;
			expandIcon.localEulerAngles = Vector3.Lerp(src, des, elapse / time);
		}
		if (tmpIndex == switchIndex)
		{
			expandIcon.localEulerAngles = des;
		}
	}

	/// <summary>
	/// Writes nothing into the stream: the references go into the ResourceHolder array, slots 15 to
	/// 19 holding five mate cards, and unmarshal reads them back by index.
	/// </summary>
	public OctetsStream marshal(OctetsStream os)
	{
		ResourceHolder holder = GetComponent<ResourceHolder>();
		if (holder == null)
		{
			holder = gameObject.AddComponent<ResourceHolder>();
		}
		holder.holdedResource = new Object[] {
			round.gameObject,
			prog,
			reward_team,
			reward_first,
			reward_round,
			rule,
			champion.gameObject,
			final.gameObject,
			four.gameObject,
			eight.gameObject,
			wait,
			chat,
			team,
			expand,
			expandIcon,
			mates[0].gameObject,
			mates[1].gameObject,
			mates[2].gameObject,
			mates[3].gameObject,
			mates[4].gameObject,
			quit,
			chatbtn,
			quickchat,
			chatlist.gameObject,
		};
		return os;
	}

	public OctetsStream unmarshal(OctetsStream os)
	{
		ResourceHolder holder = GetComponent<ResourceHolder>();
		if (holder == null)
			return os;
		// GameObject slots are turned back into their component with
		// Util.UnmarshalBehaviourAsType; component slots are cast directly.
		round = Util.UnmarshalBehaviourAsType<CCRoundProgress>(holder.holdedResource[0]);
		prog = (UILabel)holder.holdedResource[1];
		reward_team = (UILabel)holder.holdedResource[2];
		reward_first = (UILabel)holder.holdedResource[3];
		reward_round = (UILabel)holder.holdedResource[4];
		rule = (GameObject)holder.holdedResource[5];
		champion = Util.UnmarshalBehaviourAsType<CCChampionFX>(holder.holdedResource[6]);
		final = Util.UnmarshalBehaviourAsType<CCGameRound>(holder.holdedResource[7]);
		four = Util.UnmarshalBehaviourAsType<CCGameRound>(holder.holdedResource[8]);
		eight = Util.UnmarshalBehaviourAsType<CCGameRound>(holder.holdedResource[9]);
		wait = (GameObject)holder.holdedResource[10];
		chat = (TweenPanel)holder.holdedResource[11];
		team = (TweenPanel)holder.holdedResource[12];
		expand = (GameObject)holder.holdedResource[13];
		expandIcon = (Transform)holder.holdedResource[14];
		mates = new CCMemberInfo[5];
		for (int i = 0, j = 15; i < 5; ++i, ++j)
			mates[i] = Util.UnmarshalBehaviourAsType<CCMemberInfo>(holder.holdedResource[j]);
		quit = (GameObject)holder.holdedResource[20];
		chatbtn = (GameObject)holder.holdedResource[21];
		quickchat = (TweenPanel)holder.holdedResource[22];
		chatlist = Util.UnmarshalBehaviourAsType<CCQuickChatMgr>(holder.holdedResource[23]);
		// Slot 23 is set back to the chat list's GameObject after the component is recovered.
		holder.holdedResource[23] = chatlist.gameObject;
		return os;
	}
}
