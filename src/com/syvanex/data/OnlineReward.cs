using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One online reward row.
	/// </summary>
	[Serializable] 
		public class OnlineReward				//在线奖励
	{
	  public int id;		//ID
	  /// <summary>
	  /// An int time value that is paired with the reward amounts below.
	  /// </summary>
	  public int time;		//在线时间
	  public int gold;		//金币
	  public int bloodGem;		//血钻
	  public int exp;		//经验
	 
	}
	
}
