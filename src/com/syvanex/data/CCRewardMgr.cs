/*
 * Declares CCReward rows and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class CCReward {
		public int id;
		public int rank;
		public int gem;
		public int honor;
		public int gold;
		/// <summary>
		/// item, itemTime and itemNum are object lists, so their element types are not fixed.
		/// </summary>
		public IList<object> item;
		public IList<object> itemTime;
		public IList<object> itemNum;
		public int scores;
	}
	
	[Serializable]
	public class CCRewardMgr {
		public IList<CCReward> CCReward;
	}
}
