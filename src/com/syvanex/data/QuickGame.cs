using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One quick game row.
	/// </summary>
	[Serializable] 
		public class QuickGame				//快速游戏表
	{
	  public int id;		//ID
	  public string name;		//名称
	  public int state;		//状态
	  public int rank;		//等级
	  /// <summary>
	  /// Open modes as a list. It may be null.
	  /// </summary>
	  public IList<int> mode;		//开放模式
	  public int champion;		//奖励类型
	  public int match;		//匹配数量
	  public string tex;		//背景图片
	 
	}
	
}
