/*
 * LoginReward rows set rewardItem, blueGem, bloodGem and gold for each day, plus vipLevel and
 * rate, and LoginRewardMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class LoginReward
	{
		public int id;
		public int day;
		public int rewardItem;
		public int time;
		public int blueGem;
		public int bloodGem;
		public int gold;
		public int vipLevel;
		public int rate;
	}
	
	[Serializable]
	public class LoginRewardMgr
	{
		public IList<LoginReward> LoginReward;
	}
}
