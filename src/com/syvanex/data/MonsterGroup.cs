using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One monster group row.
	/// </summary>
	[Serializable] 
		public class MonsterGroup				//怪兽组表
	{
	  public int id;		//ID
	  public int monsterId;		//怪兽组
	  public int num;		//怪物数量
	  /// <summary>
	  /// An int, so the delay has no fractional part.
	  /// </summary>
	  public int delayTime;		//刷出后等待时间
	 
	}
	
}
