/*
 * Declares challenge monster rows and their list; each row mixes stats, timings, audio values,
 * skill lists and voice lists in flat public fields.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class ChallengeMonster {
		public int id;
		public string name;
		public int hpBase;
		public int actorid;
		public float runSpeed;
		public int killContent;
		public float atkRate;
		public float atkSpeed;
		public float range;
		public int fanAngle;
		public int damage;
		public int takeAudio;
		public int fireAudio;
		public int bodyAudio;
		public int hitAudio;
		public int deadAudio;
		/// <summary>
		/// skillId and skillRate are separate lists; the type does not require them to have the
		/// same length.
		/// </summary>
		public IList<int> skillId;
		public IList<int> skillRate;
		public int cdTime;
		public int veer;
		/// <summary>
		/// The timing fields mix types: idle_start and seek_gap are float, while chase_time and
		/// fireTime are int.
		/// </summary>
		public float idle_start;
		public float adjust_time;
		public float idle_fire_front;
		public float apply_time;
		public float idle_fire_back;
		public int chase_time;
		public int chase_float;
		public int fireTime;
		public float seek_gap;
		public int changeDamage;
		public int damageWeight;
		public int distanceWeight;
		public int removePersonalDamage;
		public float actor_scale;
		public int finalBoss;
		public int voiceCD;
		public IList<int> voice;
		public int moveAttack;
		public int shieldHP;
	}
	
	[Serializable]
	public class ChallengeMonsterMgr {
		public IList<ChallengeMonster> ChallengeMonster;
	}
}
