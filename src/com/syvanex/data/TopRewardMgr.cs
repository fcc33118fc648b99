/*
 * Serializable container holding the TopReward rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class TopRewardMgr				//击杀排行奖励
	{
		public IList<TopReward> TopReward;

	}

}
