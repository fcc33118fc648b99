/*
 * Declares endless personal rank rows and their list; item and itemNum are separate int lists with
 * no length check between them.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class EndlessPersonalRank {
		public int rank;
		public int tP;
		public int score;
		public IList<int> item;
		public IList<int> itemNum;
	}
	
	[Serializable]
	public class EndlessPersonalRankMgr {
		public IList<EndlessPersonalRank> EndlessPersonalRank;
	}
}
