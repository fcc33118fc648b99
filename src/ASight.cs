/*
 * Scope zoom for a Warrior's weapon, driving the FOV of Lod.LodCamera and of the friend-mark
 * camera when one exists. SynchData loads zoom settings by sight id and must run before Sight is
 * toggled, because DestFOV reads player. Setting Sight either snaps the FOV or starts SightingTask
 * to ease it. sightIndex acts as a generation counter: bumping it makes any running task stop
 * changing the FOV.
 */
using System;
using System.Collections;

using UnityEngine;

using client;

public class ASight : MonoBehaviour
{
	public float zoom = 1.0f;

	public float zoomTime;

	public float zoomDuration;

	public float fireSpeedDown;

	public float openingZoom;

	private bool sight;

	private Warrior player;

	private bool is_fp = false;
	
	protected int sightIndex;

	public void Start()
	{
		// Keeps zoom at least 1 and openingZoom within [1, zoom].
		if (zoom < 1.0f) {
			zoom = 1.0f;
		}
		if (openingZoom < 1.0f) {
			openingZoom = 1.0f;
		}
		if (openingZoom > zoom) {
			openingZoom = zoom;
		}
	}
	
	public void SynchData(int id, Warrior warrior)
	{
		player = warrior;
		// Only a hero warrior drives DataPool.isSighting and gets its FOV tween reset on disable.
		is_fp = DataPool.IsHero (warrior.roleid);
		var sight = GameData.instance.GetSight (id);
		if (sight != null)
		{
			zoom = sight.zoom;
			zoomTime = sight.zoomTime;
			openingZoom = sight.openingZoom;
			zoomDuration = sight.zoomDuration;
			fireSpeedDown = sight.fireSpeedDown;
		}
	}

	public void OnDisable()
	{
		if (is_fp)
		{
			is_fp = false;
			DataPool.isSighting = false;
			if (Lod.LodCamera != null)
			{
				var tween = Lod.LodCamera.GetComponent<TweenFOV>();
				if (tween != null)
				{
					tween.Reset();
					tween.enabled = false;
				}
			}
		}

		sight = false;
		// Ends any running SightingTask on its next loop check, and stops its final snap.
		sightIndex++;
		if (zoom < 1.0f)
		{
			zoom = 1.0f;
		}
		if (openingZoom < 1.0f)
		{
			openingZoom = 1.0f;
		}
		if (openingZoom > zoom)
		{
			openingZoom = zoom;
		}
		// With zoomTime at 0, the next Sight change snaps instantly until SynchData loads new
		// values.
		zoomTime = 0.0f;
		zoomDuration = 0.0f;
		fireSpeedDown = 0.0f;
	}
	
	public bool Sight
	{
		get {
			return sight;
		}
		set {
			if (sight == value) {
				return;
			}
			sight = value;
			// 没有焦距-直接开镜
			if (zoomTime <= 0.0f || zoom <= 1.0f) 
			{
				Lod.LodCamera.fieldOfView = DestFOV;
				if (Warrior.FriendMarkCamera != null)
					Warrior.FriendMarkCamera.fieldOfView = DestFOV;
			}else{
				StartCoroutine (SightingTask ());
			}
		}
	}
	
	protected float ZoomFOV { 
		get {
			// atan(1/zoom) converted from radians to degrees: zoom 1 gives 45, zoom 2 about 26.57.
			return Mathf.Atan (1f / zoom) * 57.29578f;
		}
	}
	
	protected float DestFOV{ 
		get {
			// When not sighting, the FOV is 45, or 50 when the skill speed bonus is at least 0.01
			// in magnitude.
			return sight ? ZoomFOV : 
                (Math.Abs(player.skillSpeedPlus) < 0.01f ? 45f : 50f);
		}
	}
	
	protected float OpeningZoomFOV{ 
		get {
			return Mathf.Atan (1f / openingZoom) * 57.29578f;
		}
	}
	
	protected IEnumerator SightingTask()
	{		
		// The full span of the first stage: from 45 to the opening zoom when entering, and from
		// full zoom back to 45 when leaving.
		float gapFOV = Mathf.Abs((sight ? OpeningZoomFOV : ZoomFOV) - 45f);
		// 差值太小-直接开镜
		if (Mathf.Abs(gapFOV) < 0.001f)
		{
			Lod.LodCamera.fieldOfView = DestFOV;
			if (Warrior.FriendMarkCamera != null)
				Warrior.FriendMarkCamera.fieldOfView = DestFOV;
			yield break;
		}
		
		var tmpSight = ++sightIndex;
		var destFOV = sight ? OpeningZoomFOV : 45f;
		// Scales zoomTime by the share of the span still left to cover: zoomTime 0.2 with
		// openingZoom 2 takes 0.2 s from FOV 45, but about 0.1 s from FOV 35.8.
		var duration = (Mathf.Abs (Lod.LodCamera.fieldOfView - destFOV) * zoomTime) / gapFOV;
		var surplusTime = duration;
		if (is_fp) {
			DataPool.isSighting = true;
		}
		var tween = Lod.LodCamera.GetComponent<TweenFOV> ();
		if (tween != null) {
			tween.enabled = false;
		}
		tween = Warrior.FriendMarkCamera != null ? 
			Warrior.FriendMarkCamera.GetComponent<TweenFOV>() : null;
		if (tween != null) {
			tween.enabled = false;
		}
		while (tmpSight == sightIndex && surplusTime >= 0.0f)
		{
			// Each frame lerps from the current FOV toward destFOV with a growing fraction, and
			// reaches it as surplusTime falls to 0.
			float fov = Mathf.Lerp(Lod.LodCamera.fieldOfView, destFOV, 1f - surplusTime / duration);
			Lod.LodCamera.fieldOfView = fov;
			if (Warrior.FriendMarkCamera != null)
				Warrior.FriendMarkCamera.fieldOfView = fov;
			yield return 0;
			surplusTime -= Time.deltaTime;
		}
		// 防止计算误差
		if (tmpSight == sightIndex)
		{
			// When entering, DestFOV is the full-zoom FOV, so the tween stops at the opening zoom
			// and then jumps to full zoom here.
			Lod.LodCamera.fieldOfView = DestFOV;
			if (Warrior.FriendMarkCamera != null)
				Warrior.FriendMarkCamera.fieldOfView = DestFOV;
		}
		if (is_fp) {
			DataPool.isSighting = false;
		}
	}
}
