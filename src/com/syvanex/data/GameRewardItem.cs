/*
 * Each record has five fixed reward slots, each made of an item, a quantity and a weight, and
 * GameRewardItemMgr lists the records.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GameRewardItem
	{
		public int id;
		public int item1;
		public int quantity1;
		/// <summary>
		/// Weights are plain ints, and nothing in this class requires them to sum to any total.
		/// </summary>
		public int weight1;
		public int item2;
		public int quantity2;
		public int weight2;
		public int item3;
		public int quantity3;
		public int weight3;
		public int item4;
		public int quantity4;
		public int weight4;
		public int item5;
		public int quantity5;
		public int weight5;
	}
	
	[Serializable]
	public class GameRewardItemMgr
	{
		public IList<GameRewardItem> GameRewardItem;
	}
}
