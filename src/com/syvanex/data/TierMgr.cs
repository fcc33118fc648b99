/*
 * Serializable container holding the Tier rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class TierMgr				//营等级表
	{
		public IList<Tier> Tier;

	}

}
