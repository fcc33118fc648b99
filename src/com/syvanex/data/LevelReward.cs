/*
 * LevelReward rows pair an item with a day value, and LevelRewardMgr lists the rows.
 */
using System.Collections.Generic;
using System;

namespace com.syvanex.data
{
	[Serializable]
	public class LevelReward
	{
		public int id;
		public int item;
		public int day;
	}
	
	[Serializable]
	public class LevelRewardMgr
	{
		public IList<LevelReward> LevelReward;
	}
}
