using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One subjoin row.
	/// </summary>
	[Serializable] 
		public class Subjoin				//附加在表
	{
	  public int id;		//ID
	  public string name;		//名称
	  public int addHP;		//HP增加
	  /// <summary>
	  /// The Info fields for HP, speed, takeIn and reload are strings.
	  /// </summary>
	  public string addHPInfo;		//HP增加描述
	  public int addSpeed;		//移速增加
	  public string addSpeedInfo;		//移速增加描述
	  public int takeInTime;		//拿出时间缩短
	  public string takeInTimeInfo;		//拿出时间缩短描述
	  public int reloadTime;		//换弹时间缩短
	  public string reloadTimeInfo;		//换弹时间缩短描述
	  public int actorid;		//actorid
	  public string actorPart;		//actor骨骼点名
	  public int addHeroAttack;		//增加英雄攻击伤害
	  /// <summary>
	  /// addHeroAttackInfo is an int, unlike the string Info fields above.
	  /// </summary>
	  public int addHeroAttackInfo;		//增加英雄攻击伤害描述
	  public int compatible;		//兼容性
	  public int suit;		//套装耦合
	 
	}
	
}
