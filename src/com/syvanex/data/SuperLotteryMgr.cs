/*
 * Serializable container holding the SuperLottery rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SuperLotteryMgr				//超级转盘
	{
		public IList<SuperLottery> SuperLottery;

	}

}
