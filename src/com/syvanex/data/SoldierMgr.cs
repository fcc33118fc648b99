/*
 * Serializable container whose Soldier list is typed object, so entries have no declared row type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SoldierMgr				//归队连续覆盖字段开始：
	{
		public IList<object> Soldier;

	}

}
