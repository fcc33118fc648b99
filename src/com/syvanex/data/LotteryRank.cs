/*
 * LotteryRank rows name a rank with lowScore and highScore values, and nothing in this class
 * orders or checks those values.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class LotteryRank
	{
		public int id;
		public string rank;
		public int lowScore;
		public int highScore;
	}
	
	[Serializable]
	public class LotteryRankMgr
	{
		public IList<LotteryRank> LotteryRank;
	}
}
