/*
 * Serializable container holding the SuperLottery2 rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SuperLottery2Mgr				//超级转盘2
	{
		public IList<SuperLottery2> SuperLottery2;

	}

}
