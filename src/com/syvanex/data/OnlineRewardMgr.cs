/*
 * Serializable container holding the OnlineReward rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class OnlineRewardMgr				//在线奖励
	{
		public IList<OnlineReward> OnlineReward;

	}

}
