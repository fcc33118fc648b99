/*
 * Serializable container whose list, named StarLimits, holds StarLimit records.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class StarLimitsMgr				//解锁限制
	{
		public IList<StarLimit> StarLimits;

	}

}
