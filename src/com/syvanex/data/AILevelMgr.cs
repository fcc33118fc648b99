/*
 * Declares the AI level table: AILevel holds one row of plain public fields, and AILevelMgr wraps
 * those rows in a list, with no logic between them.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class AILevel {
		public int id;
		public string name;
		public int levelId;
		public int levelHead;
		public int camp;
		public IList<int> teamates;
		public IList<int> enemies;
		public int rewardGold;
		public int rewardBloodGem;
		public int rewardGem;
		public int exp;
		public int winKillRatio;
		public int damageRatio;
		public int rebornTimeRatio;
		public string info;
	}
	
	[Serializable]
	public class AILevelMgr {
		public IList<AILevel> AILevel;
	}
}
