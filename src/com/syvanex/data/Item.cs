/*
 * Each Item row describes one item: its display, slot, durability with loss values, stat bars and
 * rarity. ItemMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Item
	{
		/// <summary>
		/// Item.EquipPos holds nested const values, and because they are const they are compiled
		/// into any code that uses them, so changing them means that code must be rebuilt.
		/// </summary>
		public static class EquipPos { public const int PRIMARY_GRENADE = 41; public const int SUBSIDIARY_GRENADE = 42; }

		public int id;
		public string name;
		public string resource;
		public int tex;
		public string spriteName;
		public string sketchSprite;
		public string sketchType;
		public string levelTag;
		public int order;
		public int star;
		public int slot;
		public int maxTime;
		public int maxPile;
		public int equipPos;
		public int detail;
		public int subType;
		public int modelType;
		public int durability;
		public int repairCost;
		/// <summary>
		/// These four loss fields repeat the names used in GameLoss, minus the C suffix.
		/// </summary>
		public int lossPerMin;
		public int lossPerRound;
		public int lossDead;
		public int lossHitted;
		public string info;
		public int effectId;
		public int firePowerBar;
		public int defenseBar;
		public int mobilityBar;
		public int family;
		public int rarity;
	}
	
	[Serializable]
	public class ItemMgr
	{
		public IList<Item> Item;
	}
}
