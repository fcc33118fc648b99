using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One hide-and-seek map row.
	/// </summary>
	[Serializable] 
		public class SeekMap				//捉迷藏地图列表
	{
	  public int id;		//id
	  /// <summary>
	  /// Three numbered list and rate pairs for the first set, each field separate.
	  /// </summary>
	  public IList<int> seekPropList1;		//visible部分转化道具列表1
	  public IList<int> propRate1;		//visible部分转化道具概率1
	  public IList<int> seekPropList2;		//visible部分转化道具列表2
	  public IList<int> propRate2;		//visible部分转化道具概率2
	  public IList<int> seekPropList3;		//visible部分转化道具列表3
	  public IList<int> propRate3;		//visible部分转化道具概率3
	  /// <summary>
	  /// The Second* fields start with a capital S and repeat the three pairs for a second set.
	  /// </summary>
	  public IList<int> SecondseekPropList1;		//visible部分转化道具列表1
	  public IList<int> SecondpropRate1;		//visible部分转化道具概率1
	  public IList<int> SecondseekPropList2;		//visible部分转化道具列表2
	  public IList<int> SecondpropRate2;		//visible部分转化道具概率2
	  public IList<int> SecondseekPropList3;		//visible部分转化道具列表3
	  public IList<int> SecondpropRate3;		//visible部分转化道具概率3
	  /// <summary>
	  /// The comment requires these ids to be smaller than the player's existing prop ids.
	  /// </summary>
	  public IList<int> monthCardId;		//月卡(要比玩家原有的道具id小)
	  /// <summary>
	  /// Interval and time fields are ints.
	  /// </summary>
	  public int policeWaitTime;		//等待时间
	  public int policeBornInterval;		//警察出生间隔时间
	  public int terristBornInterval;		//恐怖分子出生间隔时间
	  public int pointGetInterval;		//点数获取间隔
	  public int hideResetTime;		//自动隐藏时间
	  public int terristSecondBornInterval;		//探测球出生间隔时间
	  public int finalTime;		//结算时间
	 
	}
	
}
