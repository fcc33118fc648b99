/*
 * GameLose holds four loss values for each gameId, the same set as GameLoss without lossPerGameC,
 * and GameLoseMgr lists the records.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GameLose
	{
		public int gameId;
		public int lossPerMinC;
		public int lossPerRoundC;
		public int lossDeadC;
		public int lossHittedC;
	}
	
	[Serializable]
	public class GameLoseMgr
	{
		public IList<GameLose> GameLose;
	}
}
