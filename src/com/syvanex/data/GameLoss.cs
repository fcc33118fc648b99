/*
 * GameLoss holds five loss values under an id, and GameReward carries the same five fields
 * alongside its rewards.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GameLoss
	{
		public int id;
		public int lossPerGameC;
		public int lossPerMinC;
		public int lossPerRoundC;
		public int lossDeadC;
		public int lossHittedC;
	}
	
	[Serializable]
	public class GameLossMgr
	{
		public IList<GameLoss> GameLoss;
	}
}
