using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One speed-up skill row.
	/// </summary>
	[Serializable] 
		public class SkillSpeedUp				//技能speedUP
	{
	  public int Id;		//Id
	  public int speed;		//提速
	  public int time;		//时间
	  public int triggerByHarm;		//收到攻击后受到伤害触发
	 
	}
	
}
