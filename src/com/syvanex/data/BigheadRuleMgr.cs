/*
 * Declares bighead rule rows and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class BigheadRule {
		public int id;
		public int part1time;
		public int part2time;
		public int heroNum;
		public int heroSpeed;
		public int heroWeapon;
		public int killScore;
		public int headshotScore;
		/// <summary>
		/// The two IntoScore fields are float, unlike the other int score fields, so only they can
		/// hold fractional values.
		/// </summary>
		public float damageIntoScore;
		public float healIntoScore;
		public int deathScore;
	}
	
	[Serializable]
	public class BigheadRuleMgr {
		public IList<BigheadRule> BigheadRule;
	}
}
