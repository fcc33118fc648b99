using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One generic recharge row. Each amount is paired with its own currency code.
	/// </summary>
	[Serializable] 
		public class Recharge				//充值
	{
	  public int id;		//ID
	  public int getNum;		//获取数量
	  /// <summary>
	  /// A currency code that goes with getNum. cost and gift follow the same pairing.
	  /// </summary>
	  public int currency;		//获取货币
	  public int cost;		//消耗数量
	  public int costCurrency;		//消耗货币
	  public int giftNum;		//赠送数量
	  public int giftCurrency;		//赠送货币
	  public int hot;		//热卖
	 
	}
	
}
