using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One rank group row, where id is the level.
	/// </summary>
	[Serializable] 
		public class RankGroup				//营组等级表
	{
	  public int id;		//等级
	  public string group;		//营级名称
	 
	}
	
}
