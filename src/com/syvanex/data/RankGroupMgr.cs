/*
 * Serializable container holding the RankGroup rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class RankGroupMgr				//营组等级表
	{
		public IList<RankGroup> RankGroup;

	}

}
