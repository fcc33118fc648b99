using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One slot machine row.
	/// </summary>
	[Serializable] 
		public class SlotMachine				//老虎机
	{
	  public int id;		//ID
	  public string icon;		//图标
	  /// <summary>
	  /// probability, win, price and premium are separate lists. Nothing here checks that their
	  /// lengths match.
	  /// </summary>
	  public IList<int> probability;		//概率
	  public IList<int> win;		//奖励
	  public IList<int> price;		//价格
	  public IList<int> premium;		//溢价
	 
	}
	
}
