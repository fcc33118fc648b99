using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One rapid skill row.
	/// </summary>
	[Serializable] 
		public class SkillRapid				//技能rapid
	{
	  public int Id;		//Id
	  public int speed;		//速度
	  public int seeks;		//自动锁定时间
	  public float predict;		//预判搜索时间
	 
	}
	
}
