using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One rank reward row. It has no id field.
	/// </summary>
	[Serializable] 
		public class RankUnlock				//排位奖励表
	{
	  public string name;		//优先级最高的奖励名称
	  public int level;		//级别
	  public string title;		//称号
	  public string desc;		//描述
	 
	}
	
}
