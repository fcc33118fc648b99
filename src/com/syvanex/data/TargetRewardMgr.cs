/*
 * Serializable container holding the TargetReward rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class TargetRewardMgr				//目标奖励
	{
		public IList<TargetReward> TargetReward;

	}

}
