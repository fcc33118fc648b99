using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One research cost row, keyed by researchLevel rather than id.
	/// </summary>
	[Serializable] 
		public class Researcher				//研发天赋消耗表
	{
	  public int researchLevel;		//研发天赋升级到
	  /// <summary>
	  /// A real bool, unlike the int flags used elsewhere.
	  /// </summary>
	  public bool defaultActived;		//默认激活
	  public int cost;		//每局自动所需
	  public int activeCost;		//人工激活成本
	  public int activeNextLevel;		//激活后进入下一级的时间
	  public int crit;		//角色等级的暴击概率
	  /// <summary>
	  /// A rate list that may be null.
	  /// </summary>
	  public IList<int> rate;		//局末获得研发天赋概率
	 
	}
	
}
