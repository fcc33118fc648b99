/*
 * Declares champion cup rows and their list; several settings are int lists whose element order
 * carries meaning, as the opentime comment shows.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class ChampionCup {
		public int id;
		public int type;
		public string name;
		// 比赛开放时间1、初始时间点（分）2、最大可参与天数 3、可参与时长（分钟），
		public IList<int> opentime;
		/// <summary>
		/// Rules and round times come in numbered pairs 1 to 3, and gamerule4 has no matching round
		/// time field.
		/// </summary>
		public int rounds;
		public int gold;
		public int gem;
		public int number;
		public int matchTime;
		// 规则1
		public IList<int> gamerule1;
		// 回合时长1（秒）
		public int roundtime1;
		// 规则2
		public IList<int> gamerule2;
		// 回合时长2（秒）
		public int roundtime2;
		// 规则3
		public IList<int> gamerule3;
		// 回合时长3（秒）
		public int roundtime3;
		// 规则4
		public IList<int> gamerule4;
		// 奖励
		public IList<int> rewardID;
		// 精英赛背景
		public string bg;
		// 奖杯图片
		public string icon;
		public string iconnumber;
		public string rewardtips;
	}
	
	[Serializable]
	public class ChampionCupMgr {
		public IList<ChampionCup> ChampionCup;
	}
}
