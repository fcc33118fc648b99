using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One missile skill row.
	/// </summary>
	[Serializable] 
		public class SkillMissile				//技能Missile
	{
	  public int Id;		//Id
	  public int blastid;		//爆炸ID
	  public string bone;		//BoneName
	  /// <summary>
	  /// offset_x and offset_y are floats but offset_z is an int.
	  /// </summary>
	  public float offset_x;		//x
	  public float offset_y;		//y
	  public int offset_z;		//z
	  /// <summary>
	  /// Angles are whole-number ints.
	  /// </summary>
	  public int angle_x;		//x
	  public int angle_y;		//y
	  public int angle_z;		//z
	  public int scale;		//scale
	  public float burstAfterFire;		//BurstAfterFire
	  public string focusEffect;		//FocusEffect
	  public string burstEffect;		//BurstEffect
	  public int mode;		//mode
	 
	}
	
}
