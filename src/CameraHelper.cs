/*
 * Supplies comparers for sorting: raycast hits by distance, nearest first, and warriors by squared
 * distance from a fixed point, nearest first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using client.data;

public class RaycastHitComparer : IComparer<RaycastHit>
{
	public static RaycastHitComparer instance = new RaycastHitComparer();

	public int Compare(RaycastHit x, RaycastHit y)
	{
		return x.distance < y.distance ? -1 : 1;
	}
}

public class WarriorDistancedComparer : IComparer<Warrior>
{
	readonly Vector3 pos;

	public WarriorDistancedComparer(Vector3 pos)
	{
		this.pos = pos;
	}

	public int Compare(Warrior x, Warrior y)
	{
		// A null warrior compares equal to anything, which avoids reading trans on it.
		if (x == null || y == null) return 0;
		// Squared lengths keep the same order as real distances without a square root.
		return (pos - x.trans.position).sqrMagnitude < (pos - y.trans.position).sqrMagnitude ? -1 : 1;
	}
}
