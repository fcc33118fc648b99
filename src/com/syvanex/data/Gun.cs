/*
 * Each Gun row holds one weapon's full tuning: fire timing, spread for each stance, recoil, ammo,
 * damage, ranges, display bars and shell placement. GunMgr lists the rows. Every member is a plain
 * field, so any check on ranges or consistency has to happen where the data is read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.syvanex.data
{

	[Serializable]
	public class Gun
	{
		public int id;
		public int actType;
		public IList<int> fx;
		public int mf_fp;
		public int mf_tp;
		public int shootType;
		public int reloadType;
		public float shootSpeed;
		public int firePerShoot;
		public int shellJump;
		public float shootInterval;
		public int bulletPerShoot;
		public float speedDown;
		public float drawSpeed;
		/// <summary>
		/// Spread comes in three sets of six fields each: a minimum set, a per-bullet increase set
		/// and a maximum set, with one field for each stance or movement.
		/// </summary>
		public float minDistributionStand;
		public float minDistributionCrouch;
		public float minDistributionRun;
		public float minDistributionWalk;
		public float minDistributionCrouchWalk;
		/// <summary>
		/// The min and max sets end with CrouchJump, while the per-bullet set ends with Jump, and
		/// each name is serialized exactly as spelled.
		/// </summary>
		public float minDistributionCrouchJump;
		public float distributionPlusPerBulletStand;
		public float distributionPlusPerBulletCrouch;
		public float distributionPlusPerBulletRun;
		public float distributionPlusPerBulletWalk;
		public float distributionPlusPerBulletCrouchWalk;
		public float distributionPlusPerBulletJump;
		public float maxDistributionStand;
		public float maxDistributionCrouch;
		public float maxDistributionRun;
		public float maxDistributionWalk;
		public float maxDistributionCrouchWalk;
		public float maxDistributionCrouchJump;
		public int distributionRecovery;
		public int grapeshotdistribution;
		public float crosshairJumpL;
		public float crosshairJumpH;
		public float cameraJumpX;
		public float cameraJumpY;
		public int cameraRecovery;
		public float recoil;
		public float maxRecoil;
		public float recoilRecover;
		public float hitRange;
		/// <summary>
		/// reloadSpeed is a list of floats, unlike the single-value fields around it, and its
		/// length is not fixed here.
		/// </summary>
		public IList<float> reloadSpeed;
		public int clip;
		public int ammo;
		public int ammoAdd;
		public int ammoBio;
		public int vipAmmo;
		/// <summary>
		/// basicDamage is a float while minDamage is an int, so values read from the data keep
		/// those different types.
		/// </summary>
		public float basicDamage;
		public int minDamage;
		public float bioDamage;
		public float bioHit;
		public int bioHitSpeed;
		public float heroBasicDamage;
		public float heroDamageAddend;
		public int heroBasicDamageBar;
		public int heroDamageAddendBar;
		public int penetration;
		public int effectiveRange;
		public int maximumRange;
		public int sightID;
		/// <summary>
		/// Bars come in eight pairs of a base field and an Addend field: damage, bio, shoot speed,
		/// distribution, camera jump, range, run and penetration.
		/// </summary>
		public int damageBar;
		public int damageBarAddend;
		public int bioBar;
		public int bioBarAddend;
		public int shootSpeedBar;
		public int shootSpeedBarAddend;
		/// <summary>
		/// The Distribution bar fields start with a capital D, unlike the other bars.
		/// </summary>
		public int DistributionBar;
		public int DistributionBarAddend;
		public int cameraJumpBar;
		public int cameraJumpBarAddend;
		public int rangeBar;
		public int rangeBarAddend;
		public int runBar;
		public int runBarAddend;
		public int penetrationBar;
		public int penetrationBarAddend;
		public string spSkill;
		public float retract;
		public int retractSpeed;
		public float retractMax;
		public float retractRecover;
		public float retractKeep;
		public float shellDelay;
		public float shellPosY;
		public float shellPosZ;
		public int suffix;
		public int punishDamage;
		public int twin;
		/// <summary>
		/// rgb is an int list, and nothing in this class bounds its length or its values.
		/// </summary>
		public IList<int> rgb;
	}
	
	[Serializable]
	public class GunMgr
	{
		public IList<Gun> Gun;
	}
}
