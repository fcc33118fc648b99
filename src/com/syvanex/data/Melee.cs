using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One melee weapon row. Light and heavy attacks each have their own fields.
	/// </summary>
	[Serializable] 
		public class Melee				//Melee
	{
	  public int id;		//ID
	  public int actType;		//ActType
	  /// <summary>
	  /// Hit effect ids. The list may be null.
	  /// </summary>
	  public IList<int> fx;		//hitFX
	  /// <summary>
	  /// Float rate, unlike the int bar fields below.
	  /// </summary>
	  public float speed;		//meleeRate
	  public float readyTime;		//ReadyTime
	  public float range;		//Range
	  public int fanAngle;		//MeleeFanAngle
	  /// <summary>
	  /// The field is spelled "damag". A rename would change the key the data is matched against.
	  /// </summary>
	  public int damag;		//Damag
	  public int bioDamage;		//BioDamage
	  /// <summary>
	  /// The *Bar fields are separate ints from the values they sit next to, so changing one does
	  /// not update its partner.
	  /// </summary>
	  public int damageBar;		//DamageBar
	  public int atkSpeedBar;		//AtkSpeedBar
	  public int rangeBar;		//RangeBar
	  public int bioBar;		//BioBar
	  public int heroDamage;		//HeroDamage
	  public int heroDamageBar;		//HeroDamageBar
	  public int punishDamage;		//PunishDamage
	  public float hitAudioDelay;		//HitAudioDelay
	  public string bodyAudioSource;		//BodyAudioSource
	  public string wallAudioSource;		//WallAudioSource
	  /// <summary>
	  /// Heavy attack counterparts start here and mirror the light attack fields.
	  /// </summary>
	  public float heavySpeed;		//HeavyMeleeRate
	  public float heavyRange;		//HeavyRange
	  public int heavyFanAngle;		//HeavyMeleeFanAngle
	  public int heavyDamage;		//HeavyDamage
	  public int heavyDamageBar;		//HeavyDamageBar
	  public int heavyAtkSpeedBar;		//HeavyAtkSpeedBar
	  public int heavyRangeBar;		//HeavyRangeBar
	  public float heavyHitAudioDelay;		//HeavyHitAudioDelay
	  public string heavyAudioSource;		//HeavyAudioSource
	  public string heavyBodyAudioSource;		//HeavyBodyAudioSource
	  public string heavyWallAudioSource;		//HeavyWallAudioSource
	  public float heavyReadyTime;		//HeavyReadyTime
	  public int autoFireRange;		//AutoFireRange
	  public int enemyDetectRange;		//EnemyDetectRange
	  /// <summary>
	  /// Stored as an int rather than a bool, so code must compare it against a value.
	  /// </summary>
	  public int twin;		//hasTwin
	  /// <summary>
	  /// rotate and rotateL are separate lists and may differ in length or be null.
	  /// </summary>
	  public IList<int> rotate;		//effect rotate
	  public IList<int> rotateL;		//effect rotateL
	 
	}
	
}
