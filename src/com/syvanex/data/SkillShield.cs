using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One shield skill row.
	/// </summary>
	[Serializable] 
		public class SkillShield				//技能shield
	{
	  public int Id;		//Id
	  public string effect;		//特效
	  public string audio;		//音效
	 
	}
	
}
