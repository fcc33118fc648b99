/*
 * GameRewarItem has exactly the same fields as GameRewardItem: five slots, each made of an item, a
 * quantity and a weight.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GameRewarItem
	{
		public int id;
		/// <summary>
		/// The slots are separate fields rather than a list, so adding a sixth slot means adding
		/// new fields here and in the data.
		/// </summary>
		public int item1;
		public int quantity1;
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
	public class GameRewarItemMgr
	{
		public IList<GameRewarItem> GameRewarItem;
	}
}
