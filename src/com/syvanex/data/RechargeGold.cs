using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One gold recharge row.
	/// </summary>
	[Serializable] 
		public class RechargeGold				//金币充值表
	{
	  public int id;		//ID
	  public int gold;		//金币数
	  public int gem;		//宝石数
	  public int giftGold;		//赠送数
	  public int hot;		//热卖
	 
	}
	
}
