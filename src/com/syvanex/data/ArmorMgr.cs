/*
 * Declares armor rows and their wrapper list, with no logic or range checks.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Armor {
		public int id;
		public int bodyParts;
		// 甲坚固度
		public int solidity;
		public int maxAc;
		public int speedReduce;
		/// <summary>
		/// DamageChange, AcChange and the two coefficients are float, while the bar and Addend
		/// fields below are int, so only these four can hold fractional values.
		/// </summary>
		public float DamageChange;
		public float AcChange;
		public float hpCoefficient;
		public float acCoefficient;
		public int blastHp;
		public int blastAc;
		public int ArmorBar;
		public int ArmorBarAddend;
		public int bulletProtectionBar;
		public int bulletProtectionBarAddend;
		public int blastProtectionBar;
		public int blastProtectionBarAddend;
		public int speedBar;
		public int speedBarAddend;
		public int monsterDHp;
		public int monsterDAc;
	}
	
	[Serializable]
	public class ArmorMgr {
		public IList<Armor> Armor;
	}
}
