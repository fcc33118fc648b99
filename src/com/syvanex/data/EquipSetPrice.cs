/*
 * Each EquipSetPrice pairs an id with a gem amount, and EquipSetPriceMgr holds all such records in
 * one list.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class EquipSetPrice
	{
		public int id;
		public int gem;
	}
	
	[Serializable]
	public class EquipSetPriceMgr
	{
		public IList<EquipSetPrice> EquipSetPrice;
	}
}
