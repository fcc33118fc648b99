/*
 * Each serializable GameReward row holds one set of gold, exp, combo, energy and loss values, and
 * GameRewardMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GameReward
	{
		public int gameId;
		public int mapId;
		public int gameType;
		public int passRewardGold;
		public int winRewardGold;
		public int roundRewardGold;
		public int passRewardExp;
		public int winRewardExp;
		public int roundRewardExp;
		/// <summary>
		/// The combo fields run from comboKill2 to comboKill10, and there is no comboKill1.
		/// </summary>
		public int comboKill2;
		public int comboKill3;
		public int comboKill4;
		public int comboKill5;
		public int comboKill6;
		public int comboKill7;
		public int comboKill8;
		public int comboKill9;
		public int comboKill10;
		public int maxEnergy;
		public int burstGold;
		public int burstBloodGem;
		/// <summary>
		/// These are the same five loss fields as in GameLoss, repeated here for each gameId and
		/// mapId.
		/// </summary>
		public int lossPerGameC;
		public int lossPerMinC;
		public int lossPerRoundC;
		public int lossDeadC;
		public int lossHittedC;
	}
	
	[Serializable]
	public class GameRewardMgr
	{
		public IList<GameReward> GameReward;
	}
}
