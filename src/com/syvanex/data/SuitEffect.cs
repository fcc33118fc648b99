using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One suit effect row.
	/// </summary>
	[Serializable] 
		public class SuitEffect				//归队套装效果
	{
	  public int id;		//ID
	  public int effectNum;		//有效数量
	  public int addHP;		//增加hp
	  /// <summary>
	  /// Every Info field here is an int, unlike Subjoin's string Info fields.
	  /// </summary>
	  public int addHPInfo;		//增加hp描述
	  public int addSpeed;		//增加速度
	  public int addSpeedInfo;		//增加速度描述
	  public int takeInTime;		//拿出时间缩减
	  public int takeInTimeInfo;		//拿出时间缩减描述
	  public int reloadTime;		//reload时间缩减
	  public int reloadTimeInfo;		//reload时间缩减描述
	  public int addHeroAttack;		//增加英雄攻击伤害
	  public int addHeroAttackInfo;		//增加英雄攻击伤害描述
	  public int headshotPrevent;		//爆头预防
	  public int headshotPreventInfo;		//爆头预防描述
	  public int addRange;		//增加射击距离
	  public int addRangeInfo;		//增加射击距离描述
	  public int addAmmo;		//增加子弹数量
	  public int addAmmoInfo;		//增加子弹数量描述
	  public int addGrenadeDamage;		//增加grenade伤害
	  public int addGrenadeDamageInfo;		//增加grenade伤害描述
	  public int blastDamagePrevent;		//爆炸伤害防止(爆炸伤害减小)
	  public int blastDamagePreventInfo;		//爆炸伤害防止(爆炸伤害减小)描述
	  /// <summary>
	  /// A list of audio ids that may be null.
	  /// </summary>
	  public IList<int> addAudio;		//增加audioid
	  /// <summary>
	  /// The only string Info field in this row.
	  /// </summary>
	  public string addAudioInfo;		//怪异音描述
	 
	}
	
}
