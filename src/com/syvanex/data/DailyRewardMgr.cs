/*
 * Declares daily reward rows, each an id with gold and bloodGem ints, and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class DailyReward {
		public int id;
		public int gold;
		public int bloodGem;
	}
	
	[Serializable]
	public class DailyRewardMgr {
		public IList<DailyReward> DailyReward;
	}
}
