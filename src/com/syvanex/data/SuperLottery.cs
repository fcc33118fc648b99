/*
 * Serializable row giving an id, two integer counts named advance and rare, and a reset list.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
		public class SuperLottery				//超级转盘
	{
	  public int id;		//ID
	  public int advance;		//超级转盘时候的前N次优先计算 
	  public int rare;		//抽中马卡龙之后的N次不抽马卡龙
	  public IList<int> reset;		//自动修正阈值
	 
	}
	
}
