using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One lottery entry row. Here id is the item id, and lotteryId is the lottery level.
	/// </summary>
	[Serializable] 
		public class SuperLottery2				//超级转盘2
	{
	  public int lotteryId;		//超级转盘等级
	  public int id;		//ItemId
	  public int ratio;		//抽奖几率
	 
	}
	
}
