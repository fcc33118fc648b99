/*
 * Declares challenge mode rows and their list; every value is an int list except id, name and
 * maxScore.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class ChallengeMode {
		public int id;
		public string name;
		/// <summary>
		/// Nothing in the type ties the lengths of these lists together.
		/// </summary>
		public IList<int> round;
		public IList<int> maxTime;
		public IList<int> gradeScore;
		public IList<int> gradeProg;
		public int maxScore;
		public IList<int> expReward;
		public IList<int> goldReward;
		public IList<int> honoReward;
		public IList<int> rPointAward;
		public IList<int> rPointMonth;
		public IList<int> boxConfig;
		// 每次Mc通关后随机添加怪物组
		public IList<int> added;
		public IList<int> roundScore;
	}
	
	[Serializable]
	public class ChallengeModeMgr {
		public IList<ChallengeMode> ChallengeMode;
	}
}
