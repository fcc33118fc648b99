/*
 * Serializable container holding the SeasonReward rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SeasonRewardMgr				//赛季奖励表
	{
		public IList<SeasonReward> SeasonReward;

	}

}
