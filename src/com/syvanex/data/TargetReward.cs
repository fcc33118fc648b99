using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One target reward row.
	/// </summary>
	[Serializable] 
		public class TargetReward				//目标奖励
	{
	  public int id;		//ID
	  public int score;		//积分
	  public int rewardGold;		//奖励金币
	  public int rewardEXP;		//奖励EXP
	  public int rewardBloodGem;		//奖励血钻
	 
	}
	
}
