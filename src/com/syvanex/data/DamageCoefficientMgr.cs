/*
 * Declares damage coefficient rows identified by hitPartId, each with three float multipliers, and
 * their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class DamageCoefficient {
		public int hitPartId;
		// 粗人伤害倍数
		public float Coefficient;
		public float bioCoefficient;
		public float challengeCoefficient;
	}
	
	[Serializable]
	public class DamageCoefficientMgr {
		public IList<DamageCoefficient> DamageCoefficient;
	}
}
