/*
 * Each GameRule row gathers match settings for a mapId and gameMode: team sizes, rounds, rebirth,
 * bomb timing, boxes and level-up values. GameRuleMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GameRule
	{
		public int id;
		public int mapId;
		public int medalLevel;
		public int gameMode;
		/// <summary>
		/// condition is the only list here, and every other rule is a single value.
		/// </summary>
		public IList<int> condition;
        public int winKillCount;
		public int maxTeamer;
		public int roomMinTeamer;
		public int round;
		public int roundTime;
		public int allowJoinTime;
		public int rebornRule;
		public int rebornTime;
		public int rebornInvincibleTime;
		/// <summary>
		/// rebornItem is the only bool field in GameRule.
		/// </summary>
		public bool rebornItem;
		public int gunLimit;
		public int boomPlantTime;
		public int boomDefusedTime;
		public int boomBlastTime;
		public int blastId;
		public int infectTime;
		public int supplyTime;
		public int ammoBoxNum;
		/// <summary>
		/// BoxIntervalTime starts with a capital B, unlike its neighbours, and its serialized name
		/// follows this exact spelling.
		/// </summary>
		public int BoxIntervalTime;
		public int bioBoxNum;
		public int boxExp;
		public int humanMaxLv;
		public int humanAtkPerLv;
		public int killZombieExp;
		public int humanExpNeed;
		public int zombieMaxLv;
		public int infectHumanExp;
		public int zombieExpNeed;
		public int zombieDieDeductExp;
		public int pveAmmoTime;
	}
	
	[Serializable]
	public class GameRuleMgr
	{
		public IList<GameRule> GameRule;
	}
}
