/*
 * LotteryExchange rows pair a coupon value with gold, honor, exp, item and itemNum, and
 * LotteryExchangeMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class LotteryExchange
	{
		public int id;
		public int coupon;
		public string icon;
		public int gold;
		public int honor;
		public int exp;
		public int item;
		public int itemNum;
		public int broadcast;
	}
	
	[Serializable]
	public class LotteryExchangeMgr
	{
		public IList<LotteryExchange> LotteryExchange;
	}
}
