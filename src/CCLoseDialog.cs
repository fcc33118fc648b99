/*
 * Shows the cup's end-of-match reward summary from CoffeeSportMgr.Detail and offers two
 * follow-ups: opening the store or applying to the same cup again. On enable it fills the labels,
 * subscribes to DetailChanged so that later details refresh them, and keeps CoffeeSportMgr.Cup
 * before calling CoffeeSportMgr.Clear, so the retry button still has a cup to apply to. On disable
 * it unsubscribes and clears both the manager and the current room. marshal and unmarshal carry
 * the widget references through fixed ResourceHolder slots rather than through the stream.
 */
using System.Globalization;
using UnityEngine;

public class CCLoseDialog : CloseDialog, com.syvanex.io.IMarshalableBehavior, com.syvanex.io.IMarshalableBehaviorPrev1219
{
	public const int MarshalId = 25;
	public UILabel exp;
	public UILabel honor;
	public UILabel gem;
	public UILabel gold;
	public UILabel kills;
	public UILabel result;
	public GameObject charge;
	public GameObject again;

	/// <summary>
	/// Captured in OnEnable; when it is null, OnAgain does nothing.
	/// </summary>
	private com.syvanex.data.ChampionCup cup;

	public override void Awake()
	{
		base.Awake();
		UIEventListener.Get(charge).onClick += OnCharge;
		UIEventListener.Get(again).onClick += OnAgain;
	}

	private void OnCharge(GameObject go)
	{
		WindowMgr.LoadWindow("StoreWindow");
		DialogMgr.HideAndClear(this);
	}

	private void OnAgain(GameObject go)
	{
		if (cup != null) CoffeeSportMgr.Apply(cup);
	}

	public override void OnEnable()
	{
		base.OnEnable();
		// Rendered before subscribing so the labels reflect the current detail at once, or are
		// blanked if there is none yet.
		OnDetailChanged();
		CoffeeSportMgr.DetailChanged += OnDetailChanged;

		// Cup is read before Clear runs, so the snapshot holds the cup the dialog was opened for.
		cup = CoffeeSportMgr.Cup;
		CoffeeSportMgr.Clear();
	}

	public override void OnDisable()
	{
		base.OnDisable();
		CoffeeSportMgr.DetailChanged -= OnDetailChanged;
		CoffeeSportMgr.Clear();
		CurrentRoom.instance.Clear();
	}

	private void OnDetailChanged()
	{
		var detail = CoffeeSportMgr.Detail;
		if (detail != null)
		{
			// Each label sums related detail fields; for example exp 120 and vipexp 30 show "150".
			exp.text = (detail.exp + detail.vipexp).ToString(CultureInfo.InvariantCulture);
			honor.text = (detail.bloodgem + detail.firstwinbloodgem + detail.gunpartshonor).ToString(CultureInfo.InvariantCulture);
			gem.text = detail.rewarddiamond.ToString(CultureInfo.InvariantCulture);
			gold.text = (detail.money + detail.vipmoney + detail.rewardgold).ToString(CultureInfo.InvariantCulture);
			kills.text = detail.kill.ToString(CultureInfo.InvariantCulture);
			// Stages 511, 510 and 509 each get their own concept text; stage 1 and every other
			// value fall back to concept 163.
			switch (detail.stage)
			{
				case 511:
					result.text = TextPool.GetConcept(166);
					break;
				case 510:
					result.text = TextPool.GetConcept(165);
					break;
				case 509:
					result.text = TextPool.GetConcept(164);
					break;
				case 1:
					result.text = TextPool.GetConcept(163);
					break;
				default:
					result.text = TextPool.GetConcept(163);
					break;
			}
		}
		else
		{
			// Chained assignment blanks all six labels when no detail is available.
			exp.text = honor.text = gem.text = gold.text = kills.text = result.text = string.Empty;
		}
	}

	public com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream os)
	{
		// Reuses an existing ResourceHolder or adds one, then replaces its array; the stream is
		// returned without being written.
		var holder = GetComponent<ResourceHolder>();
		if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();

		// Slot order must match unmarshal exactly: honor sits in slot 7 and the base dialog's
		// close in slot 8, not in declaration order.
		holder.holdedResource = new Object[9];
		holder.holdedResource[0] = exp;
		holder.holdedResource[1] = gem;
		holder.holdedResource[2] = gold;
		holder.holdedResource[3] = kills;
		holder.holdedResource[4] = result;
		holder.holdedResource[5] = charge;
		holder.holdedResource[6] = again;
		holder.holdedResource[7] = honor;
		holder.holdedResource[8] = close;
		return os;
	}

	public com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream os)
	{
		var holder = GetComponent<ResourceHolder>();
		// Without a holder the fields keep their current values.
		if (holder == null) return os;

		exp = (UILabel)holder.holdedResource[0];
		gem = (UILabel)holder.holdedResource[1];
		gold = (UILabel)holder.holdedResource[2];
		kills = (UILabel)holder.holdedResource[3];
		result = (UILabel)holder.holdedResource[4];
		charge = (GameObject)holder.holdedResource[5];
		again = (GameObject)holder.holdedResource[6];
		honor = (UILabel)holder.holdedResource[7];
		close = (GameObject)holder.holdedResource[8];
		return os;
	}
}
