using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One shoot skill row.
	/// </summary>
	[Serializable] 
		public class SkillShoot				//技能shoot
	{
	  public int Id;		//Id
	  /// <summary>
	  /// Named radius, although its comment says attack angle.
	  /// </summary>
	  public float radius;		//攻击角度
	  public int interval;		//开启射击时间
	  public float gap;		//攻击间隔
	  public string track_fx;		//TrackBullet
	  public string firePoint;		//枪口
	 
	}
	
}
