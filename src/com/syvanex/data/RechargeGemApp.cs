using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One in-app gem recharge row. Its fields match RechargeGem one for one.
	/// </summary>
	[Serializable] 
		public class RechargeGemApp				//血钻充值表(应用内)
	{
	  public int id;		//ID
	  public int gem;		//血钻数
	  /// <summary>
	  /// An int, so the amount has no fractional part.
	  /// </summary>
	  public int rmb;		//成本金额
	  public int giftGem;		//赠送数
	  public int hot;		//热卖
	  /// <summary>
	  /// An int flag rather than a bool.
	  /// </summary>
	  public int isDouble;		//2倍积分
	  public int giftScore;		//赠送座驾分数
	  public int giftScoreBar;		//座驾分数上限
	 
	}
	
}
