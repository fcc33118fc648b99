/*
 * Keeps the client's state for one hide-and-seek round in static fields. This state covers who has
 * joined the hiding side and with which prop ids, the winners, praise counts, a choose countdown,
 * a point total and a camera lock flag. Final and Point raise their events only when the value
 * actually changes, while Locked raises LockedChanged on every set. Clear resets the round, and
 * Reset also empties WinIds, so winners outlive a plain Clear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class HideSeek
{
	static bool final;
	/// <summary>
	/// Absolute deadline in whole seconds of Time.realtimeSinceStartup; ChooseTime converts to and
	/// from a remaining count.
	/// </summary>
	static int chooseEndTime;
	static int point;
	public static bool Praised;
	public static readonly List<int> PropIds = new List<int>();
	public static float CameraDis = 2f;
	public static float Rotation = 0f;
	static bool locked;
	public static readonly List<int> WinIds = new List<int>();
	public static readonly Dictionary<int, List<int>> Members = new Dictionary<int, List<int>>();
	static readonly Dictionary<int, int> praises = new Dictionary<int, int>(); 

	public static bool Final
	{
		get { return final; }
		set
		{
			if (final != value)
			{
				final = value;
				if (FinalNotify != null)
				{
					FinalNotify();
				}
                // Only the switch to true reaches SeekerWaiting, passing the remaining round time
                // and whether the hero is hiding.
                if (final && SeekerWaiting.Instance != null)
                {
                    SeekerWaiting.Instance.Final(Status.RoundRemainTime, HeroIn);
                }
			}
		}
	}

	public static int ChooseTime
	{
		// Setting 30 at 100.7s stores 130, and reading at 110.2s gives 20. After the deadline the
		// result goes negative, since nothing clamps it.
		get { return chooseEndTime - (int)Time.realtimeSinceStartup; }
		set { chooseEndTime = (int)Time.realtimeSinceStartup + value; }
	}
	
	public static int Point
	{
		get { return point; }
		set
		{
			if (point != value)
			{
				point = value;
				if (PointChanged != null)
				{
					PointChanged();
				}
			}
		}
	}

	public static bool Locked
	{
		get { return locked; }
		set
		{
			locked = value;
			// Root rotation is on only while unlocked, and unlocking also turns the main camera
			// back on if it is off.
			TouchRotator.rootRotate = !locked;
			if (!Locked && !Level.Instance.IsMainCameraOn)
			{
				Level.Instance.EnableMainCamera();
			}
			if (TouchRotator.Instance != null)
			{
				TouchRotator.Instance.ConvertRotation();
			}
			if (LockedChanged != null)
			{
				LockedChanged();
			}
		}
	}

	static int heroSide = (int)GlobalEnum.GroupId.SEEK;

	public static int HeroSide
	{
		// Being in Members forces the HIDE side whatever heroSide holds.
		get { return HeroIn ? (int)GlobalEnum.GroupId.HIDE : heroSide; }
		set { heroSide = value; }
	}

	public static bool HeroIn
	{
		get { return Members.ContainsKey(UserManager.GetUserId()); }
	}

	public static bool Contain(int roleid)
	{
		return Members.ContainsKey(roleid);
	}
	
	public static float SpeedAcc
	{
		get { return Final ? 0.3f : 0f; }
	}
	
	public static float FireRate
	{
		get { return Final ? 0.7f : 1f; }
	}
	
	public static event Action<int, int> PraiseChanged;
	public static event Action LockedChanged;
	public static event Action PointChanged;
	public static event Action FinalNotify;
	public static event Action PropNotify;
	
	public static void Reset()
	{
		Clear();
		WinIds.Clear();
	}
	
	public static void Clear()
	{
		// Fields are written directly, so FinalNotify does not fire and the camera is not
		// re-enabled as the Locked setter would do. Point goes through its property, so
		// PointChanged fires when it was nonzero.
		final = false;
		chooseEndTime = 0;
		PropIds.Clear();
		Point = 0;
		locked = false;
		TouchRotator.rootRotate = false;
		Members.Clear();
		heroSide = (int)GlobalEnum.GroupId.SEEK;
		Praised = false;
		praises.Clear();
		Rotation = 0f;
		if (LockedChanged != null)
		{
			LockedChanged();
		}
	}
	
	public static void ClearMembers()
	{
		PropIds.Clear();
		Members.Clear();
		heroSide = (int)GlobalEnum.GroupId.SEEK;
	}
	
	public static void Attach(int roleid, List<int> ids)
	{
		if (UserManager.isOwner(roleid))
		{
			PropIds.Clear();
			PropIds.AddRange(ids);
			if (PropNotify != null)
			{
				PropNotify();
			}
		}
		// Stores the caller's list itself, so later edits to ids show up in Members. Only the
		// owner's ids are also copied into PropIds.
		Members[roleid] = ids;
	}

	public static void Rechoose(int time)
	{
		ChooseTime = time;
	}

	public static void Win(List<int> ids)
	{
		WinIds.Clear();
		WinIds.AddRange(ids);
	}
	
	public static void Praise(int doerid, int roleid, int count)
	{
		// Replaces the stored count rather than adding to it.
		praises[roleid] = count;
		if (PraiseChanged != null)
		{
			PraiseChanged(doerid, roleid);
		}
	}
	
	public static int GetPraise(int roleid)
	{
		int count;
		return praises.TryGetValue(roleid, out count) ? count : 0;
	}
}
