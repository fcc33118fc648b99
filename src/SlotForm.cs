/*
 * Runs the slot-machine screen on top of the static Strengthener state. Button handlers call into
 * Strengthener, and Strengthener events (ThriceSlot, ExtraSlot, SlotEnd, StudyPoint) start the
 * reels and refresh the labels. The three main reels spin together, and the third reel's Completed
 * ends a round; the extra reel's Completed ends an add-on spin. The stake, start, add, gain and
 * close handlers do nothing while IsStartup is true. SetState switches between the betting phase
 * and the post-round phase.
 */
using UnityEngine;
using System.Globalization;

public class SlotForm : FForm
{
	public UIButton start;
	public UIButton mult;
	public UIButton add;
	public UIButton gain;
	public UIImageButton close;
	
	public GameObject showRateInfoDialog;
	
	public TumbleSlot[] slots;
	public TumbleSlot slotAdd;
	public UILabel point;
	public UILabel honor;
	public UILabel gem;
	public ShowGirls girls;
	public SlotStake stakeHonor;
	public SlotStake stakeHonor10;
	public SlotStake stakeGem1;
	public SlotStake stakeGem10;
	public SlotStake stakeGem100;
	public UILabel priceHonor;
	public UILabel priceAppend;
	public UILabel priceHonor10;
	public GameObject ratePanel;
	public GameObject startPanel;
	public GameObject addPanel;
	
	public override void Awake()
	{
		base.Awake();
		
		UIEventListener.Get(start.gameObject).onClick += OnStart;
		UIEventListener.Get(add.gameObject).onClick += OnAdd;
		UIEventListener.Get(mult.gameObject).onClick += OnMult;
		UIEventListener.Get(gain.gameObject).onClick += OnGain;
		UIEventListener.Get(close.gameObject).onClick += OnClose;
		
		UIEventListener.Get(showRateInfoDialog.gameObject).onClick += onShowRateInfo;
		
		UIEventListener.Get(stakeHonor.gameObject).onClick += DoBetHonor;
		UIEventListener.Get(stakeHonor10.gameObject).onClick += DoBetHonor10;
		UIEventListener.Get(stakeGem1.gameObject).onClick += DoBetGem1;
		UIEventListener.Get(stakeGem10.gameObject).onClick += DoBetGem10;
		UIEventListener.Get(stakeGem100.gameObject).onClick += DoBetGem100;
		
		point.transform.localPosition = new Vector3(0, -2, -1);
		honor.transform.localPosition = new Vector3(0, -2, -1);
		gem.transform.localPosition = new Vector3(0, -2, -1);
	}
	
	private void onShowRateInfo(GameObject go)
 	{
		DialogMgr.Load("OddsTable", false);
	}
	
	private void DoBetHonor(GameObject go)
	{
		// Type 1 stakes honor at PriceHonor or ten times it. Type 0 stakes gems at a fixed 1, 10
		// or 100.
		DoStake(go, 1, Strengthener.PriceHonor);
	}
	
	private void DoBetHonor10(GameObject go)
	{
		DoStake(go, 1, Strengthener.PriceHonor * 10);
	}
	
	private void DoBetGem1(GameObject go)
	{
		DoStake(go, 0, 1);
	}
	
	private void DoBetGem10(GameObject go)
	{
		DoStake(go, 0, 10);
	}
	
	private void DoBetGem100(GameObject go)
	{
		DoStake(go, 0, 100);
	}
	
	private void DoStake(GameObject go, int type, int times)
	{
		if (IsStartup)
		{
			return;
		}
		
		// Select checks this stake and unchecks its siblings; the preview is then redrawn with
		// reset values.
		go.GetComponent<SlotStake>().Select();
		Strengthener.DoStake(type, times);
		
		UpdateBase(true, 0, 3);
	}
	
	public override void OnEnable()
	{
		// Each opening resets the bet and pre-selects the single honor stake, so the screen always
		// starts with a chosen stake.
		Strengthener.ResetBet();
		
		int priceh = Strengthener.PriceHonor;
		Strengthener.DoStake(1, priceh);
	
		priceHonor.text = priceh.ToString(CultureInfo.InvariantCulture);
		priceHonor10.text = (priceh * 10).ToString(CultureInfo.InvariantCulture);
		
		stakeHonor.Select();
		
		UpdateBase(true, 0, 3);
		UpdateAccount();
		SetState(true, false);
	
		Strengthener.StudyPoint += OnStudyPoint;
		Strengthener.ThriceSlot += OnThriceSlot;
		Strengthener.ExtraSlot += OnExtraSlot;
		Strengthener.SlotEnd += OnGainPoint;
		UserManager.onAccountChange += OnAccountChanged;
		// Only the third reel is observed, since it starts last (0.25 s delay) and all reels run
		// for the same duration.
		slots[2].Completed += ThriceCompleted;
		slotAdd.Completed += ExtraCompleted;
		
		base.OnEnable();
	}
	
	public override void OnDisable()
	{
		Strengthener.StudyPoint -= OnStudyPoint;
		Strengthener.ThriceSlot -= OnThriceSlot;
		Strengthener.ExtraSlot -= OnExtraSlot;
		Strengthener.SlotEnd -= OnGainPoint;
		UserManager.onAccountChange -= OnAccountChanged;
		slots[2].Completed -= ThriceCompleted;
		slotAdd.Completed -= ExtraCompleted;
		
		base.OnDisable();
	}
	
	private void UpdateBase(bool reset, int sames, int slotCount)
	{
		point.text = TextPool.Get(365, Formatter.ToMiriade(Strengthener.studyPoint));
		
		// In reset mode the preview uses 200 and 100000; otherwise it uses GetOdds and
		// GetTopIncome. Both are multiplied by multiple and floored at 200 × multiple. For
		// example, multiple 2 with odds 50 gives 100, which is raised to 400.
		int nowGain = (reset ? 200 : Strengthener.GetOdds(slotCount)) * Strengthener.multiple;
		int topGain = (reset ? 100000 : Strengthener.GetTopIncome()) * Strengthener.multiple;
		int baseTop = 200 * Strengthener.multiple;
		
		if (nowGain < baseTop)
		{
			nowGain = baseTop;
		}
		
		if (topGain < baseTop)
		{
			topGain = baseTop;
		}
		
		if (null != girls)
		{
			// A slotCount above 3 means the extra reel, which makes the bubble use an Add_ line.
			girls.Say(slotCount > 3, sames, nowGain, topGain);
		}
	}
	
	private void UpdateAccount()
	{
		honor.text = TextPool.Get(366, Formatter.ToMiriade(UserManager.GetHornor()));
		gem.text = TextPool.Get(367, Formatter.ToMiriade(UserManager.GetGem()));
	}
	
	private void SetState(bool begin, bool end)
	{
		startPanel.SetActive(begin);
		
		addPanel.SetActive(end);
		
		// Stake colliders are enabled only in the betting phase, so stakes cannot be changed
		// mid-round.
		Collider[] change = ratePanel.GetComponentsInChildren<Collider>();
		
		foreach(Collider cc in change)
		{
			cc.enabled = begin;
		}
		
	}
	
	private bool IsStartup
	{
		// True while the extra reel or any main reel is spinning or waiting to settle.
		get
		{
			if (slotAdd.IsStartup)
			{
				return true;
			}
			
			for (int i = 0; i < slots.Length; ++i)
			{
				if (slots[i].IsStartup)
				{
					return true;
				}
			}
			
			return false;
		}
	}
	
	private void OnStart(GameObject go)
	{
		if (IsStartup)
		{
			return;
		}
		
		// A plain start is a single run with Mutiple off, so ThriceCompleted shows the add panel
		// after it.
		Strengthener.MultiTimes = 1;
		Strengthener.Mutiple = false;
		
		Startup(Strengthener.MultiTimes);
	}

	private void OnAdd(GameObject go)
	{
		if (IsStartup)
		{
			return;
		}
		
		// An add-on needs remaining add-on spins and is refused when slot4 is already at maximum
		// profit; each case shows its own notice.
		if (Strengthener.AppSurplus <= 0)
		{
			Callboard.Show(328);
			return;
		}
		
		if (Strengthener.IsMaxProfit(Strengthener.slot4))
		{
			Callboard.Show(330);
			return;
		}
		
		Strengthener.GoExtra();
	}

	private void OnMult(GameObject go)
	{
		MultiBetDialog dlg = (MultiBetDialog)DialogMgr.Load("10TimesResearch", false);
		
		if (null != dlg)
		{
			// The dialog reports the chosen run count through MultBet, which passes it to GoStart.
			dlg.MultBet += MultBet;
		}
	}
	
	private void MultBet(int times)
	{
		Startup(times);
	}

	private void OnGain(GameObject go)
	{
		if (IsStartup)
		{
			return;
		}
		
		Strengthener.GoEnd();
		Restore();
	}

	private void OnClose(GameObject go)
	{
		if (IsStartup)
		{
			return;
		}
		
		Strengthener.GoEnd();
		FormMgr.Hide(this);
	}

	private void OnStudyPoint(int val)
	{
		UpdateBase(true, 0, 3);
	}
	
	private void OnThriceSlot(int v1, int v2, int v3)
	{
		// Close stays disabled until a Completed handler re-enables it. The 0, 0.125 and 0.25 s
		// delays stagger the three reels.
		close.isEnabled = false;
		slots[0].Startup(v1, 0);
		slots[1].Startup(v2, 0.125f);
		slots[2].Startup(v3, 0.25f);
	}
	
	private void OnExtraSlot(int v)
	{
		close.isEnabled = false;
		slotAdd.Startup(v, 0);
		
		if (Strengthener.AppSurplus > 0)
		{
			RefreshPrice(Strengthener.GetSames(3));
		}
	}

	private void OnGainPoint(int val)
	{
		if (val > 0)
		{
			Callboard.Show(356, val);
		}
		
		// Return to betting when no multi runs remain or the round reached PauseSames matches.
		if (Strengthener.MultiTimes <= 0 || Strengthener.GetSames(3) >= Strengthener.PauseSames)
		{
			SetState(true, false);
		}
	}

	private void OnAccountChanged(int g, int gem, int honor)
	{
		UpdateAccount();
	}
	
	private void ThriceCompleted()
	{
		close.isEnabled = true;
		// Each finished main spin uses up one multi run. In multi mode below PauseSames, the round
		// is settled and the next run starts at once; the reels reset if none remain or GoStart
		// refuses. Otherwise the add panel and the result preview are shown.
		Strengthener.MultiTimes--;
		int sames = Strengthener.GetSames(3);
		AwardAudio(sames);
		FocusSlots();
		
		if (Strengthener.Mutiple && sames < Strengthener.PauseSames)
		{
			Strengthener.GoEnd();
			if (Strengthener.MultiTimes <= 0 || !Strengthener.GoStart(Strengthener.MultiTimes ,false))
			{
				Restore();
			}
			return;
		}
		
		SetState(false, true);
		UpdateBase(false, sames, 3);
		
		if (Strengthener.AppSurplus > 0)
		{
			RefreshPrice(sames);
		}
	}

	private void ExtraCompleted()
	{
		close.isEnabled = true;
		int sames = Strengthener.GetSames(4);
		AwardAudio(sames);
		FocusSlots();
		UpdateBase(false, sames, 4);
	}
	
	private void FocusSlots()
	{
		slotAdd.Focus();
		for (int i = 0; i < slots.Length; ++i)
		{
			slots[i].Focus();
		}
	}
	
	private void AwardAudio(int sames)
	{
		// Two, three and four matches each have their own clip; any other count plays the fallback
		// clip.
		switch(sames)
		{
			case 2:
				AudioTools.PlayAudio(47, false, false);
				break;
			case 3:
				AudioTools.PlayAudio(48, false, false);
				break;
			case 4:
				AudioTools.PlayAudio(49, false, false);
				break;
			default:
				AudioTools.PlayAudio(50, false, false);
				break;
		}
	}
	
	private void RefreshPrice(int sames)
	{
		if (sames > 0)
		{
			int max = Strengthener.GetMaxSlot4();
			// times is 3 minus AppSurplus, so 2 remaining gives 1. The resulting price is scaled
			// by multiple.
			int times = 3 - Strengthener.AppSurplus;
			
			priceAppend.text = string.Format("{0}", Strengthener.GetAppendPrice(sames, max, times) * Strengthener.multiple);
		}
	}
	
	private void Startup(int times)
	{
		// The panels hide only when GoStart accepts the run; a refused start leaves the betting
		// state untouched.
		if (Strengthener.GoStart(times, true))
		{
			SetState(false, false);
		}
	}
	
	private void Restore()
	{
		slotAdd.Restore();
		for (int i = 0; i < slots.Length; ++i)
		{
			slots[i].Restore();
		}
		
		SetState(true, false);
	}
}
