using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One rank row, where id is the level.
	/// </summary>
	[Serializable] 
		public class Rank				//等级表
	{
	  public int id;		//等级
	  public string rankName;		//等级名称
	  public string icon;		//头像
	  public int exp;		//经验值
	  /// <summary>
	  /// An int group number, while RankGroup.group is a string name.
	  /// </summary>
	  public int group;		//营组
	 
	}
	
}
