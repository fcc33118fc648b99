using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One season reward row.
	/// </summary>
	[Serializable] 
		public class SeasonReward				//赛季奖励表
	{
	  public int id;		//次序
	  public int rank;		//营组等级
	  public int headId;		//头像框id
	  public int gem;		//钻石
	  /// <summary>
	  /// item, itemTime and itemNum are separate lists. Nothing here checks that their lengths
	  /// match.
	  /// </summary>
	  public IList<int> item;		//勋章列表
	  public IList<int> itemTime;		//勋章使用时间
	  public IList<int> itemNum;		//勋章数量
	 
	}
	
}
