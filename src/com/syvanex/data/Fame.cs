/*
 * Plain serializable Fame records are collected by FameMgr, and no member has any logic, so every
 * value comes from the data that fills them.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Fame
	{
		public int id;
		public int level;
		public string name;
		/// <summary>
		/// The four bigEvent fields share a prefix, but each is an independent int and nothing here
		/// links them.
		/// </summary>
		public int bigEvent;
		public int bigEventGroup;
		public int bigEventNum;
		public int bigEventReward;
		public int incidence;
		public int effective;
		public int forceActive;
		public int effectActive;
		public int activeRate;
		public int costChange;
		public int critAdd;
		public int refreshDiscount;
		public int salePriceAdd;
		public string info;
	}
	
	[Serializable]
	public class FameMgr
	{
		public IList<Fame> Fame;
	}
}
