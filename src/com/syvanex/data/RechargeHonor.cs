using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One honor recharge row.
	/// </summary>
	[Serializable] 
		public class RechargeHonor				//精英令充值表
	{
	  public int id;		//ID
	  public int honor;		//精英令数
	  public int gem;		//宝石数
	  public int giftHonor;		//赠送数
	  public int hot;		//热卖
	 
	}
	
}
