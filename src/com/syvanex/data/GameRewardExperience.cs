/*
 * GameRewardExperience has exactly the same fields as GameRewardMoney, and the two differ only in
 * type name.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GameRewardExperience
	{
		public int id;
		public int passReward;
		public int winReward;
		/// <summary>
		/// There are twenty per-round fields, round1Reward to round20Reward, so a round past 20 has
		/// no field to read from.
		/// </summary>
		public int round1Reward;
		public int round2Reward;
		public int round3Reward;
		public int round4Reward;
		public int round5Reward;
		public int round6Reward;
		public int round7Reward;
		public int round8Reward;
		public int round9Reward;
		public int round10Reward;
		public int round11Reward;
		public int round12Reward;
		public int round13Reward;
		public int round14Reward;
		public int round15Reward;
		public int round16Reward;
		public int round17Reward;
		public int round18Reward;
		public int round19Reward;
		public int round20Reward;
		/// <summary>
		/// There are five job fields, job1Reward to job5Reward, and like the round fields their
		/// number is fixed.
		/// </summary>
		public int job1Reward;
		public int job2Reward;
		public int job3Reward;
		public int job4Reward;
		public int job5Reward;
	}
	
	[Serializable]
	public class GameRewardExperienceMgr
	{
		public IList<GameRewardExperience> GameRewardExperience;
	}
}
