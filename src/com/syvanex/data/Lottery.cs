/*
 * Lottery rows hold a rewardType, a probability and a basicValue, plus a float multiplier and an
 * int multiplier, and LotteryMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Lottery
	{
		public int id;
		public int rewardType;
		public int probability;
		public int basicValue;
		public float scoreMultiple;
		public int vipMultiple;
	}
	
	[Serializable]
	public class LotteryMgr
	{
		public IList<Lottery> Lottery;
	}
}
