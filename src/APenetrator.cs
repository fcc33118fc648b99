/*
 * Classifies raycast hits from their collider's object name: split on underscores, part 1 gives
 * the penetration value and part 2 the material. It also computes penetration distance and maps
 * bone names to body part codes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.gclient;

public static class APenetrator
{
	public const string Wood = "Wood";

	public const string Water = "Water";

	public const string Ice = "Ice";

	public const string Metal = "Metal";

	public const string Soil = "Soil";

	public const string Grass = "Grass";

	public const string Glass = "Glass";

	public const string Concrete = "Concrete";

	public const int Solidity_Wall = 1;

	public const int Solidity_Body = 1;

	public const int Solidity_Top = 0;

	public const int Solidity_None = -1;

	private static Dictionary<string, int> afv;

	/// <summary>
	/// Layer 9 returns -1, and names starting with "target_" return 0. Names with fewer than three
	/// parts return 1, and an unparsable part returns 0; for example, "wall_2_3" gives 2.
	/// </summary>
	public static int GetPenetration(RaycastHit hit)
	{
		GameObject collider = hit.collider.gameObject;
		if (collider.layer == 9)
		{
			return -1;
		}
		string name = collider.name.ToLower();
		if (name.IndexOf("target_") == 0)
		{
			return 0;
		}
		string[] names = name.Split(new char[]
		{
			'_'
		});
		if (names.Length < 3)
		{
			return 1;
		}
		int value;
		return (!int.TryParse(names[1], out value)) ? 0 : value;
	}

	/// <summary>
	/// Defaults to 4 when parts are missing or unparsable; "wall_2_3" gives 3.
	/// </summary>
	public static int GetMaterial(RaycastHit hit)
	{
		string name = hit.collider.gameObject.name;
		string[] names = name.Split(new char[]
		{
			'_'
		});
		if (names.Length < 3)
		{
			return 4;
		}
		int value;
		return (!int.TryParse(names[2], out value)) ? 4 : value;
	}

	public static int FindHit(RaycastHit[] hits, RaycastHit hit)
	{
		for (int i = 0; i < hits.Length; i++)
		{
			if (hits[i].collider == hit.collider)
			{
				return i;
			}
		}
		return -1;
	}

	public static int FindHit(List<TargetHit> hits, TargetHit hit)
	{
		for (int i = 0; i < hits.Count; i++)
		{
			if (hits[i].targetid == hit.targetid)
			{
				return i;
			}
		}
		return -1;
	}

	public static float Distance(float thick, int obspenetra, float gunpenetra)
	{
		// With thick 0.5, obstacle value 1 and gun value 3, the distance is 0.5×100/2 = 25. A
		// negative obstacle value gives 0.
		if (obspenetra < 0)
		{
			return 0f;
		}
		return thick * 100f / ((float)gunpenetra - (float)obspenetra);
	}

	public static int Part(string name)
	{
		// Unlisted bone names fall back to 2, the same code as Spine2 and Neck.
		switch (name)
		{
		case "Bip01 Head":
			return 1;
		case "Bip01 Spine":
			return 3;
		case "Bip01 Spine2":
		case "Bip01 Neck":
			return 2;
		case "Bip01 L UpperArm":
		case "Bip01 L Forearm":
		case "Bip01 R UpperArm":
		case "Bip01 R Forearm":
			return 5;
		case "Bip01 L Thigh":
		case "Bip01 L Calf":
		case "Bip01 R Thigh":
		case "Bip01 R Calf":
			return 4;
		default:
			return 2;
		}
	}
}
