/*
 * Copies world positions and rotations of GameObjects into BornPos fields through reflection. It
 * writes either one Loc for a single object or a list with one Loc per direct child, in child
 * order.
 */
using com.syvanex.data;
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;

public class LogicData : MonoBehaviour
{
	private void SetBornPosSet(FieldInfo field, BornPos bornPos, GameObject go)
	{
		var list = new List<Loc>();
		// The list is stored in the field before it is filled; the field holds this same list
		// object, so the added entries end up in it.
		field.SetValue(bornPos, list);
		for(var i = 0; i < go.transform.childCount; i++)
		{
			var loc = new Loc();
			var trans = go.transform.GetChild(i).transform;
			var pos = trans.position;
			var rot = trans.rotation;
			loc.pos = new Vec3 {x = pos.x, y = pos.y, z = pos.z};
			loc.rot = new Vec4 {x = rot.x, y = rot.y, z = rot.z, w = rot.w};
			list.Add(loc);
		}
	}

	private void SetBornPos(FieldInfo field, BornPos bornPos, GameObject go)
	{
		var loc = new Loc();
		field.SetValue(bornPos, loc);
		var trans = go.transform;
		var pos = trans.position;
		var rot = trans.rotation;
		loc.pos = new Vec3 { x = pos.x, y = pos.y, z = pos.z };
		loc.rot = new Vec4 { x = rot.x, y = rot.y, z = rot.z, w = rot.w };
	}
}
