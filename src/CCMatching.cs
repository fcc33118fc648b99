/*
 * Shows matchmaking progress for a cup as a member count, a slider whose mask shrinks as it fills,
 * and a tip that rotates. On enable it resets the widgets and starts the tips coroutine. It then
 * renders the current count, subscribes to MatchingChanged and QuitChanged, and starts a timeout
 * that quits matching after CoffeeSportMgr.MatchTime seconds. It also sets
 * CoffeeSportMgr.Blocking; OnDisable undoes the subscriptions and the flag. Six widget references
 * travel through ResourceHolder slots when marshalled.
 */
using System.Collections;
using UnityEngine;

public class CCMatching : Dialog, com.syvanex.io.IMarshalableBehavior, com.syvanex.io.IMarshalableBehaviorPrev1219
{
	public const int MarshalId = 26;

	public UILabel member;
	public UISlider prog;
	public UILabel tips;
	public UILabel note;
	public Transform prog_fx;
	public Transform mask;

	private const float maskWidth = 976F;

	/// <summary>
	/// Full mask size; OnSliderChanged scales only x, by the unfilled fraction.
	/// </summary>
	private static readonly Vector3 MaskScale = new Vector3(maskWidth, 58F, 1F);

	public override void OnEnable()
	{
		base.OnEnable();
		Clear();
		HelpText();
		OnMatchingChanged();
		CoffeeSportMgr.MatchingChanged += OnMatchingChanged;
		// A quit from the manager closes this dialog through the base onClose.
		CoffeeSportMgr.QuitChanged += onClose;
		StartCoroutine(DelayTask(CoffeeSportMgr.MatchTime));
		CoffeeSportMgr.Blocking = true;
		prog.onValueChange = OnSliderChanged;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		CoffeeSportMgr.MatchingChanged -= OnMatchingChanged;
		CoffeeSportMgr.QuitChanged -= onClose;
		CoffeeSportMgr.Blocking = false;
		prog.onValueChange = null;
	}

	private void Clear()
	{
		member.text = string.Empty;
		prog.sliderValue = 0f;
		tips.text = string.Empty;
		note.text = string.Empty;
		mask.localScale = MaskScale;
	}

	private void HelpText()
	{
		note.text = TextPool.Get(823);
		StartCoroutine(TipsTask(5));
	}

	private IEnumerator TipsTask(int life)
	{
		tips.text = GameData.instance.GetCCupTip();
		// Replaces the tip every life seconds for as long as the component stays enabled.
		while (enabled)
		{
			yield return new WaitForSeconds(life);
			tips.text = GameData.instance.GetCCupTip();
		}
	}

	private void OnMatchingChanged()
	{
		member.text = string.Format("{0}/{1}", CoffeeSportMgr.Members, CoffeeSportMgr.Capacity);
		// The float cast avoids integer division, and the 0.05 floor keeps a sliver visible; for
		// example 0 of 10 gives 0.05 and 3 of 10 gives 0.3.
		prog.sliderValue = Mathf.Max((float)CoffeeSportMgr.Members / CoffeeSportMgr.Capacity, 0.05f);
		OnSliderChanged(prog.sliderValue);
	}

	private void OnSliderChanged(float val)
	{
		var scale = MaskScale;
		// For example val 0.3 leaves x = 976 * 0.7 = 683.2.
		scale.x *= 1f - val;
		mask.localScale = scale;
	}

	private int delayIndex;

	private IEnumerator DelayTask(int delay)
	{
		// Each call bumps the counter, and an older wait sees a mismatch and exits, so only the
		// latest timeout shows notice 824 and quits.
		int tmpIndex = ++delayIndex;
		yield return new WaitForSeconds(delay);
		if (tmpIndex != delayIndex) yield break;
		Callboard.Show(824);
		CoffeeSportMgr.Quit();
	}

	public com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream os)
	{
		var holder = GetComponent<ResourceHolder>();
		if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();

		// Slot order must match unmarshal.
		holder.holdedResource = new Object[6];
		holder.holdedResource[0] = member;
		holder.holdedResource[1] = prog;
		holder.holdedResource[2] = tips;
		holder.holdedResource[3] = note;
		holder.holdedResource[4] = prog_fx;
		holder.holdedResource[5] = mask;
		return os;
	}

	public com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream os)
	{
		var holder = GetComponent<ResourceHolder>();
		if (holder == null) return os;

		member = (UILabel)holder.holdedResource[0];
		prog = (UISlider)holder.holdedResource[1];
		tips = (UILabel)holder.holdedResource[2];
		note = (UILabel)holder.holdedResource[3];
		prog_fx = (Transform)holder.holdedResource[4];
		mask = (Transform)holder.holdedResource[5];
		return os;
	}
}
