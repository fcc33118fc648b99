/*
 * Serializable container holding the Rank rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class RankMgr				//等级表
	{
		public IList<Rank> Rank;

	}

}
