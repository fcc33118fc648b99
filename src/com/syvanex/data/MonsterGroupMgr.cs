/*
 * Serializable container holding the MonsterGroup rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class MonsterGroupMgr				//怪兽组表
	{
		public IList<MonsterGroup> MonsterGroup;

	}

}
