/*
 * LiveReward rows have no id field: each gives four reward amounts for a liveLevel and liveDemand,
 * and LiveRewardMgr lists them.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class LiveReward
	{
		public int liveLevel;
		public int liveDemand;
		public int rewardGold;
		public int rewardHonor;
		public int rewardGem;
		public int rewardExp;
	}
	
	[Serializable]
	public class LiveRewardMgr
	{
		public IList<LiveReward> LiveReward;
	}
}
