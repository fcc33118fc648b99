/*
 * HighscoreReward rows pair a percetage value with gold and bloodGem amounts, and
 * HighscoreRewardMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class HighscoreReward
	{
		public int id;
		public int percetage;
		public int gold;
		public int bloodGem;
	}
	
	[Serializable]
	public class HighscoreRewardMgr
	{
		public IList<HighscoreReward> HighscoreReward;
	}
}
