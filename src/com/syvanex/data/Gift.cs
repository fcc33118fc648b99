/*
 * Gift rows have no id field: giftLevel comes first, followed by price, stat bonuses and reward
 * lists. GiftMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Gift
	{
		public int giftLevel;
		public int type;
		public int isLegend;
		public int sendLimit;
		public string name;
		public string icon;
		public int price;
		public int vip;
		public int chipid;
		public string chipname;
		public string chipicon;
		public string chipdesc;
		public int addHp;
		public int addPveHp;
		public int addPveDamage;
		public int addTime;
		public int addDmg;
		public int lifeDrain;
		public int meleerange;
		public int pistolrange;
		public int addVicePenetratation;
		public int subMachineRange;
		/// <summary>
		/// item and itemSellHonor, like ammo and ammoNum, are separate lists, and no code here
		/// keeps their lengths equal.
		/// </summary>
		public IList<int> item;
		public IList<int> itemSellHonor;
		/// <summary>
		/// role's elements are untyped objects, unlike the int lists around it.
		/// </summary>
		public IList<object> role;
		public IList<int> head;
		public IList<int> ammo;
		public IList<int> ammoNum;
		public string info;
	}
	
	[Serializable]
	public class GiftMgr
	{
		public IList<Gift> Gift;
	}
}
