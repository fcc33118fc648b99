/*
 * Animates a gun part's stat panel on the promote screen: rows slide in on enable, and
 * Strengthener's PromoteGun and ProgressGun events redraw the bars by comparing the current part's
 * Gun data with the next part's. Most bars show a base value plus an addend, and the hero damage
 * bar grows per progress step up to the part's maximum. Awake records each row's scale and
 * position for the slide-in, the pulse and the reset in OnDisable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;

public class PromoteProperty : MonoBehaviour
{
	const float FadeIn = 0.36f;
	const float FadeIdle = 0.036f;
	const float ScaleTime = 0.1f;
	const float ScaleIdle = 0.15f;
	const float ScaleRate = 1.5f;
	
	static readonly Vector3 FadeOffset = new Vector3(-400, 0, 0);
	
	public PropertyPair damageBar;
	
	public PropertyPair shootBar;
	
	public PropertyPair accuracyBar;
	
	public PropertyPair steadyBar;
	
	public PropertyPair runBar;
	
	public PropertyPair penetrationBar;
	
	public PropertyPair rangeBar;
	
	public UILabel ammoBar;
	
	public UILabel specialBar;
	private GameObject specialBarObj;
	
	public BioDamageBar bioBar;
	
	public PropertyPair heroDamageBar;
	
	readonly LinkedList<Transform> childs = new LinkedList<Transform>();
	
	readonly Dictionary<Transform, Vector3> scales = new Dictionary<Transform, Vector3>();
	
	readonly List<Transform> propertys = new List<Transform>();
	
	readonly List<Vector3> propertyPos = new List<Vector3>();
	
	public void Awake()
	{
		Append(damageBar.transform);
		Append(shootBar.transform);
		Append(accuracyBar.transform);
		Append(steadyBar.transform);
		Append(runBar.transform);
		Append(penetrationBar.transform);
		Append(rangeBar.transform);
		// The ammo label is appended like a bar, so it also slides in and pulses; the
		// special-skill row is not, and stays hidden until RenderValue finds a skill.
		Append(ammoBar.transform);
		Append(bioBar.transform);
		Append(heroDamageBar.transform);
		specialBarObj = specialBar.transform.parent.gameObject;
		specialBarObj.SetActive(false);
	}
	
	void Append(Transform child)
	{
		childs.AddLast(child);
		scales[child] = child.localScale;
		
		propertys.Add(child.parent);
		propertyPos.Add(child.parent.localPosition);
	}
	
	public void OnEnable()
	{
		Strengthener.PromoteGun += OnPromoteGun;
		Strengthener.ProgressGun += OnProgressGun;
		StartCoroutine(FadeTask());
	}
	
	IEnumerator FadeTask()
	{
		for (int i = 0; i < propertys.Count; ++i) {
			propertys[i].localPosition = propertyPos[i] + FadeOffset;
			propertys[i].gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(0.2f);
		// With ten rows the last one starts sliding at 0.2 + 9 × 0.036 = 0.524 s.
		for (int i = 0; i < propertys.Count; ++i) {
			propertys[i].gameObject.SetActive(true);
			TweenPosition tween = TweenPosition.Begin(propertys[i].gameObject, FadeIn, propertyPos[i]);
			tween.method = UITweener.Method.BounceIn;
			yield return new WaitForSeconds(FadeIdle);
		}
	}
	
	public void OnDisable()
	{
		Strengthener.PromoteGun -= OnPromoteGun;
		Strengthener.ProgressGun -= OnProgressGun;
		foreach (Transform child in childs) {
			child.localScale = scales[child];
		}
	}
	
	void OnPromoteGun(int gunid)
	{
		StartCoroutine(Render(true));
	}
	
	void OnProgressGun(int gunid, int prog)
	{
		Part part = Strengthener.CurrentPart;
		if (part == null || part.id != gunid) {
			return;
		}
		Part next = Strengthener.NextPart;
		if (next == null) {
			next = part;
		}
		Gun gun = GameData.instance.GetGun(part.id);
		Gun gun2 = GameData.instance.GetGun(next.id);
		// The delayed hero-bar refresh starts only when the next gun has hero damage to show;
		// events for other ids are dropped above.
		if (gun != null && gun2 != null &&
			(gun2.heroBasicDamageBar > 0 || gun2.heroDamageAddendBar > 0)) {
			StartCoroutine(GunProgress(gun, gun2));
		}
	}
	
	public IEnumerator Render(bool promoted)
	{
		yield return null;
		Part part = Strengthener.CurrentPart;
		if (part == null) {
			yield break;
		}
		Part next = Strengthener.NextPart;
		if (next == null) {
			next = part;
		}
		Gun gun = GameData.instance.GetGun(part.id);
		Gun gun2 = GameData.instance.GetGun(next.id);
		if (gun != null && gun2 != null) {
			if (promoted) {
				StartCoroutine(AnimationTask(part, gun, gun2));
			} else {
				RenderValue(gun, gun2, false);
			}
		}
	}
	
	void RenderValue(Gun gun, Gun gun2, bool force = true)
	{
		// With no next part both sides are the same gun, so the bars show no change.
		bool update = gun.id != gun2.id;
		// Floored so the sum lands on a whole bar value, e.g. 6 + 0.7 shows 6.
		damageBar.Set(Mathf.FloorToInt(gun.damageBar + gun.damageBarAddend),
				Mathf.FloorToInt(gun2.damageBar + gun2.damageBarAddend), update);
		shootBar.Set(gun.shootSpeedBar + gun.shootSpeedBarAddend,
				gun2.shootSpeedBar + gun2.shootSpeedBarAddend, update);
		accuracyBar.Set(gun.DistributionBar + gun.DistributionBarAddend,
				gun2.DistributionBar + gun2.DistributionBarAddend, update);
		steadyBar.Set(gun.cameraJumpBar + gun.cameraJumpBarAddend,
				gun2.cameraJumpBar + gun2.cameraJumpBarAddend, update);
		runBar.Set(gun.runBar + gun.runBarAddend, gun2.runBar + gun2.runBarAddend, update);
		penetrationBar.Set(gun.penetrationBar + gun.penetrationBarAddend,
				gun2.penetrationBar + gun2.penetrationBarAddend, update);
		rangeBar.Set(gun.rangeBar + gun.rangeBarAddend, gun2.rangeBar + gun2.rangeBarAddend, update);
		// Clip and the remaining ammo, e.g. clip 30 and ammo 120 read "30/90"; only the current
		// gun is shown.
		ammoBar.text = string.Format("{0}/{1}", gun.clip, gun.ammo - gun.clip);
		bioBar.Set(gun.bioBar, gun2.bioBar, force);
		specialBarObj.SetActive(!string.IsNullOrEmpty(gun.spSkill));
		specialBar.text = gun.spSkill;
		RenderProgress(gun, gun2);
	}
	
	IEnumerator GunProgress(Gun gun, Gun gun2)
	{
		// The hero bar pulses first and gets its value ScaleTime later, while still enlarged.
		yield return new WaitForSeconds(PromoteGurgle.Duraion);
		StartCoroutine(ChildAnimation(heroDamageBar.transform));
		yield return new WaitForSeconds(ScaleTime);
		RenderProgress(gun, gun2);
	}
	
	void RenderProgress(Gun gun, Gun gun2)
	{
		int prog = Strengthener.GetGunProgress(gun.id);
		int maxProg = Strengthener.GetGunMaxProgress(gun.id);
		// Below the maximum both sides come from one gun: basic 10, addend 2.5, prog 3 of 5 gives
		// 17.5 and 20, shown as 18 and 20.
		if (prog < maxProg) {
			heroDamageBar.Set(Mathf.CeilToInt(gun.heroBasicDamageBar + gun.heroDamageAddendBar * prog),
				Mathf.CeilToInt(gun.heroBasicDamageBar + gun.heroDamageAddendBar * (prog + 1)),
				true);
		} else if (gun.id != gun2.id) {
			// At the maximum with a next gun, the bar steps from the fully progressed value to the
			// next gun's base.
			heroDamageBar.Set(Mathf.CeilToInt((gun.heroBasicDamageBar + gun.heroDamageAddendBar * prog)),
				Mathf.CeilToInt(gun2.heroBasicDamageBar), true);
		} else {
			// At the maximum with no next gun, both sides use the base value and no change is
			// marked.
			heroDamageBar.Set(gun.heroBasicDamageBar, gun2.heroBasicDamageBar, false);
		}
	}
	
	IEnumerator AnimationTask(Part part, Gun gun, Gun gun2)
	{
		// Waits 0.86 s when the part has pieces, else 1 s, then writes all values before pulsing
		// the rows 0.1 s apart.
		yield return new WaitForSeconds(part.parts > 0 ? PromoteGurgle.Duraion : 1f);
		RenderValue(gun, gun2);
		foreach (Transform child in childs) {
			StartCoroutine(ChildAnimation(child));
			yield return new WaitForSeconds(ScaleTime);
		}
	}
	
	IEnumerator ChildAnimation(Transform child)
	{
		// Targets come from the recorded scale, so overlapping pulses cannot compound.
		TweenScale.Begin(child.gameObject, ScaleTime, scales[child] * ScaleRate);
		yield return new WaitForSeconds(ScaleIdle);
		TweenScale.Begin(child.gameObject, ScaleTime, scales[child]);
	}
}
