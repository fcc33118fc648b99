/*
 * LotteryPrice rows hold a price and a rareGet int list, and LotteryPriceMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class LotteryPrice
	{
		public int id;
		public int price;
		public IList<int> rareGet;
	}
	
	[Serializable]
	public class LotteryPriceMgr
	{
		public IList<LotteryPrice> LotteryPrice;
	}
}
