using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One laser skill row.
	/// </summary>
	[Serializable] 
		public class SkillLaser				//技能laser
	{
	  public int Id;		//Id
	  /// <summary>
	  /// Named radius, although its comment says attack angle.
	  /// </summary>
	  public float radius;		//attackAngle
	  public string effectFocus;		//effectMultiFocus
	  public int seekVeer;		//seekVeer
	  public float attackGap;		//attackGap
	 
	}
	
}
