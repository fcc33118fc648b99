/*
 * GiftPack records hold item lists alongside single role, ammo and currency values, and
 * GiftPacksMgr lists them under a plural field name.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GiftPack
	{
		public int id;
		public int type;
		/// <summary>
		/// item, itemNum and itemTime are separate lists, and nothing here enforces matching
		/// lengths.
		/// </summary>
		public IList<int> item;
		public IList<int> itemNum;
		public IList<int> itemTime;
		public int role;
		public int roleTime;
		public int ammo;
		public int ammoNum;
		public int exp;
		public int gold;
		public int honor;
		public int gem;
		public string codeInitial;
	}
	
	[Serializable]
	public class GiftPacksMgr
	{
		public IList<GiftPack> GiftPacks;
	}
}
