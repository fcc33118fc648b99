/*
 * Declares bio property rows and their list; each row mixes float movement and attack values with
 * int health, bar and audio fields.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class BioProperty {
		public int id;
		public float runSpeed;
		public float walkSpeed;
		public float crouchSpeed;
		public float jumpHeight;
		public float atkRate;
		public int hpPerCapita;
		public int hpBase;
		public int mumHpBase;
		public int hpPlus;
		public int acId;
		public int healWait;
		public int healSpeed;
		public int hardStraightReduce;
		public int dmgReduce;
		public float atkSpeed;
		public float range;
		public int fanAngle;
		public int damage;
		public int damageBar;
		public int atkSpeedBar;
		public int rangeBar;
		/// <summary>
		/// The seven Audio fields are int, so they hold numbers rather than resource names; Sketch
		/// is the only string field in the row.
		/// </summary>
		public int takeAudio;
		public int fireAudio;
		public int bodyAudio;
		public int armorAudio;
		public int wallAudio;
		public int hitAudio;
		public int deadAudio;
		public string Sketch;
		public int autoFireRange;
		public int enemyDetectRange;
	}
	
	[Serializable]
	public class BioPropertyMgr {
		public IList<BioProperty> BioProperty;
	}
}
