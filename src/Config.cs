/*
 * Holds game-wide settings: a one-shot store of configuration objects keyed by type, physics layer
 * numbers, and layer masks built from them for raycast filtering. initGameData must run before
 * getCfgData, because the store is null until then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Config
{
	public static T getCfgData<T>()
	{
		object data = null;
		// Each entry can be fetched only once. It is removed on success, so a second call for the
		// same type returns default(T), which is null for reference types.
		if (gameDatas.TryGetValue(typeof(T), out data))
		{
			gameDatas.Remove(typeof(T));
			return (T)data;
		}
		return default(T);
	}

	public static void initGameData(Dictionary<Type, object> data)
	{
		Config.gameDatas = data;
		Config.isInitialized = true;
	}
	
	public static bool IsHitLayer(int layer)
	{
		return (layer == PlayerLayer || BodyLayer == layer);
	}

	public const int DefaultLayer = 0;
	public const int IgnoreRaycastLayer = 2;
	public const int PlayerLayer = 8;
	public const int WeaponLayer = 9;
	public const int NGUILayer = 10;
	public const int HudLayer = 11;
	public const int DropLayer = 13;
	public const int ProfileLayer = 16;
	public const int GrenadeLayer = 17;
	public const int HackLayer = 20;
	public const int BodyLayer = 21;
	public const int InvisibleLayer = 22;

	public const string IslandTag = "island";
	public const string IslandNoDirTag = "islandNoDir";
	public static float syncInterval = 0.1f;
	/// <summary>
	/// Bit n set means layer n is included, so this mask covers layers 8 and 21.
	/// </summary>
	public const int PlayerDetecter = (1 << 8) + (1 << 21);
	public const int ProfileDetecter = (1 << 0) + (1 << 16) + (1 << 20);
	/// <summary>
	/// Covers every layer except 2, 8, 10, 11, 16, 21 and 22.
	/// </summary>
	public const int CoverDetecter = ~(1 << 2) & ~(1 << 8) & ~(1 << 10) & ~(1 << 11) & ~(1 << 16) & ~(1 << 21) & ~(1 << 22);
	public const int WallDetecter = (1 << 0) + (1 << 20);
	public const int WallHiderDetecter = (1 << 0) + (1 << 8) + (1 << 20);

	private static Dictionary<Type, object> gameDatas;

	public static bool isInitialized;
}
