/*
 * Animates a melee part's stat bars on the promote screen: rows slide in on enable, and
 * Strengthener's PromoteGun and ProgressGun events redraw them by comparing the current part's
 * Melee data with the next part's. Awake records each bar's original scale and its row's position,
 * which drive the slide-in, the pulse and the reset in OnDisable; marshal and unmarshal carry the
 * five bar references through a ResourceHolder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.io;

public class PromoteMeleeProperty : MonoBehaviour
	, IMarshalableBehavior
	, IMarshalableBehaviorPrev1219
	, IMarshalableBehaviorPrev0126
{
	const float FadeIn = 0.36f;
	const float FadeIdle = 0.036f;
	const float ScaleTime = 0.1f;
	const float ScaleIdle = 0.15f;
	const float ScaleRate = 1.5f;
	
	static readonly Vector3 FadeOffset = new Vector3(-400, 0, 0);
	
	public PropertyPair damageBar;
	
	public PropertyPair shootBar;
	
	public PropertyPair rangeBar;
	
	public BioDamageBar bioBar;
	
	public PropertyPair heroDamageBar;
	
	/// <summary>
	/// Append fills these four together, so the same index and key refer to the same bar.
	/// </summary>
	readonly LinkedList<Transform> childs = new LinkedList<Transform>();
	
	readonly Dictionary<Transform, Vector3> scales = new Dictionary<Transform, Vector3>();
	
	readonly List<Transform> propertys = new List<Transform>();
	
	readonly List<Vector3> propertyPos = new List<Vector3>();
	
	public void Awake()
	{
		Append(damageBar.transform);
		Append(shootBar.transform);
		Append(rangeBar.transform);
		Append(bioBar.transform);
		Append(heroDamageBar.transform);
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
		// Subscribed here and removed in OnDisable, so a hidden panel receives no events.
		Strengthener.PromoteGun += OnPromoteGun;
		Strengthener.ProgressGun += OnProgressGun;
		StartCoroutine(FadeTask());
	}
	
	IEnumerator FadeTask()
	{
		// Rows start 400 units left and hidden; after 0.2 s each is shown and bounced back 0.036 s
		// apart, so the fifth starts at 0.344 s.
		for (int i = 0; i < propertys.Count; ++i) {
			propertys[i].localPosition = propertyPos[i] + FadeOffset;
			propertys[i].gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(0.2f);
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
		// Without a next part the part is compared with itself, so the bars show no change.
		if (next == null) {
			next = part;
		}
		Melee melee = GameData.instance.GetMelee(part.id);
		Melee melee2 = GameData.instance.GetMelee(next.id);
		if (melee != null && melee2 != null && melee2.heroDamageBar > 0) {
			StartCoroutine(GunProgress(melee, melee2));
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
		Melee melee = GameData.instance.GetMelee(part.id);
		Melee melee2 = GameData.instance.GetMelee(next.id);
		if (melee != null && melee2 != null) {
			if (promoted) {
				StartCoroutine(AnimationTask(part, melee, melee2));
			} else {
				RenderValue(melee, melee2, false);
			}
		}
	}
	
	void RenderValue(Melee melee, Melee melee2, bool force = true)
	{
		// Bars only mark a change between two different melees; bioBar takes force instead, true
		// from AnimationTask and false from Render(false).
		bool update = melee.id != melee2.id;
		damageBar.Set(melee.damageBar, melee2.damageBar, update);
		shootBar.Set(melee.atkSpeedBar, melee2.atkSpeedBar, update);
		rangeBar.Set(melee.rangeBar, melee2.rangeBar, update);
		bioBar.Set(melee.bioBar, melee2.bioBar, force);
		RenderProgress(melee, melee2);
	}
	
	IEnumerator GunProgress(Melee melee, Melee melee2)
	{
		// After the Duraion delay the hero bar starts its pulse, and its value is set ScaleTime
		// later while the bar is still enlarged.
		yield return new WaitForSeconds(PromoteGurgle.Duraion);
		StartCoroutine(ChildAnimation(heroDamageBar.transform));
		yield return new WaitForSeconds(ScaleTime);
		RenderProgress(melee, melee2);
	}
	
	void RenderProgress(Melee melee, Melee melee2)
	{
		heroDamageBar.Set(melee.heroDamageBar, melee2.heroDamageBar, melee.id != melee2.id);
	}
	
	IEnumerator AnimationTask(Part part, Melee melee, Melee melee2)
	{
		// Waits 0.86 s when the part has pieces, else 1 s; values are set before the pulses so
		// each bar grows with its new value, 0.1 s apart.
		yield return new WaitForSeconds(part.parts > 0 ? PromoteGurgle.Duraion : 1f);
		RenderValue(melee, melee2);
		foreach (Transform child in childs) {
			StartCoroutine(ChildAnimation(child));
			yield return new WaitForSeconds(ScaleTime);
		}
	}
	
	IEnumerator ChildAnimation(Transform child)
	{
		// Scales to 1.5 times the recorded size over 0.1 s, holds until 0.15 s, then shrinks back;
		// building targets from the recorded scale keeps repeated pulses from compounding.
		TweenScale.Begin(child.gameObject, ScaleTime, scales[child] * ScaleRate);
		yield return new WaitForSeconds(ScaleIdle);
		TweenScale.Begin(child.gameObject, ScaleTime, scales[child]);
	}
	
	public const int MarshalId = 68;
	
	public OctetsStream marshal(OctetsStream os)
	{
		ResourceHolder holder = GetComponent<ResourceHolder>();
		if (holder == null) {
			holder = gameObject.AddComponent<ResourceHolder>();
		}
		// The five slots must stay in the order unmarshal reads them; the stream itself is
		// returned unchanged.
		int i = 0, count = 5;
		holder.holdedResource = new UnityEngine.Object[count];
		holder.holdedResource[i++] = damageBar;
		holder.holdedResource[i++] = shootBar;
		holder.holdedResource[i++] = rangeBar;
		holder.holdedResource[i++] = bioBar;
		holder.holdedResource[i++] = heroDamageBar;
		return os;
	}
	
	public OctetsStream unmarshal(OctetsStream os)
	{
		ResourceHolder holder = GetComponent<ResourceHolder>();
		// Without a holder the serialized fields are left as they are.
		if (holder == null) {
			return os;
		}
		int i = 0;
		damageBar = (PropertyPair) holder.holdedResource[i++];
		shootBar = (PropertyPair) holder.holdedResource[i++];
		rangeBar = (PropertyPair) holder.holdedResource[i++];
		bioBar = (BioDamageBar) holder.holdedResource[i++];
		heroDamageBar = (PropertyPair) holder.holdedResource[i++];
		return os;
	}
}
