/*
 * GemLottery records declare type before id and carry several reward amounts plus ratio and
 * poolRatio, and GemLotteryMgr lists the records.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GemLottery
	{
		public int type;
		public int id;
		public int time;
		public int ratio;
		public string icon;
		public string bg;
		public int gold;
		public int honor;
		public int exp;
		public int gem;
		public int item;
		public int itemNum;
		public int coupon;
		public int poolRatio;
		public int broadcast;
		/// <summary>
		/// state is a plain int, and no allowed states are declared in this class.
		/// </summary>
		public int state;
	}
	
	[Serializable]
	public class GemLotteryMgr
	{
		public IList<GemLottery> GemLottery;
	}
}
