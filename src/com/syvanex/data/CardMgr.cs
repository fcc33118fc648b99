/*
 * Declares card rows and their wrapper list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Card {
		/// <summary>
		/// CardType gives its members the values 1 to 3, so the default value 0 matches none of
		/// them.
		/// </summary>
		public enum CardType { MonthCard = 1, WeekCardA = 2, WeekCardB = 3 }

		public int id;
		public int price;
		public int priceGem;
		public int renewGem;
		public int duration;
		public int addGold;
		public int addExp;
		public int giveGem;
		public int giveHonor;
		public int dailyRP;
		public int dailyGem;
		public int dailyHonor;
		public int dailyGold;
		public int winAddGold;
		public int addGoldLimit;
		public int winAddHonor;
		public int addHonorLimit;
		/// <summary>
		/// item is an int list, while ammo and ammoNum are object lists whose element types are not
		/// fixed.
		/// </summary>
		public IList<int> item;
		public IList<object> ammo;
		public IList<object> ammoNum;
		public int exp;
		public int raffleTicket;
		public string name;
		public string honorTip;
		public string goldTip;
		public int giftScore;
		public int giftScoreBar;
	}
	
	[Serializable]
	public class CardMgr {
		public IList<Card> Card;
	}
}
