/*
 * Serializable container holding StarScore rows, which carry star instead of an id.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class StarScoreMgr				//升星积分
	{
		public IList<StarScore> StarScore;

	}

}
