using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One research talent row, with the same fields as Talent.
	/// </summary>
	[Serializable] 
		public class ResearchTalent				//研发天赋表
	{
	  public int id;		//编号
	  public string name;		//名称
	  public string icon;		//图标
	  public int type;		//研发天赋类型
	  public int unlockPoints;		//解锁所需研发天赋
	  /// <summary>
	  /// Zero is also what an unset value reads as.
	  /// </summary>
	  public int maxLevel;		//研发天赋最大等级
	  public int perLevel;		//每次升级加成
	  public string tip;		//提示
	  public string info;		//提示信息
	 
	}
	
}
