/*
 * LotteryReward rows resemble GemGacha entries, with reward ids, durations and display values, and
 * LotteryRewardMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class LotteryReward
	{
		public int id;
		public int itemId;
		public int itemDuration;
		public int roleId;
        /// <summary>
        /// info and alias are typed object here, while GemGacha types both as string.
        /// </summary>
        public object info;
		public int roleDuration;
		public int exp;
		public int rPoint;
		public int num;
		public string bg;
		public string color;
        public object alias;
		public int footer;
		public int type;
		public int ratio;
	}
	
	[Serializable]
	public class LotteryRewardMgr
	{
		public IList<LotteryReward> LotteryReward;
	}
}
