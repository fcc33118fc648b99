/*
 * Serializable container holding RankUnlock rows, which carry no id field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class RankUnlockMgr				//排位奖励表
	{
		public IList<RankUnlock> RankUnlock;

	}

}
