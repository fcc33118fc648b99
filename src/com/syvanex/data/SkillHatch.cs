using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One hatch skill row.
	/// </summary>
	[Serializable] 
		public class SkillHatch				//技能hatch
	{
	  public int Id;		//Id
	  public int num;		//num
	  public int child;		//子弹ID
	 
	}
	
}
