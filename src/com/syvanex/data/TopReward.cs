using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One kill ranking reward row.
	/// </summary>
	[Serializable] 
		public class TopReward				//击杀排行奖励
	{
	  public int id;		//ID
	  /// <summary>
	  /// Positions are a list, so one row can cover several places.
	  /// </summary>
	  public IList<int> position;		//名次
	  public int gold;		//奖励金币
	  public int bloodGem;		//奖励血钻
	  public int gem;		//奖励宝石
	  public int item;		//奖励道具
	 
	}
	
}
