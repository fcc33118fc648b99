using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One gem recharge row, with the same fields as RechargeGemApp.
	/// </summary>
	[Serializable] 
		public class RechargeGem				//血钻充值表
	{
	  public int id;		//ID
	  public int gem;		//血钻数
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
