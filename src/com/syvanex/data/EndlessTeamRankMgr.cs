/*
 * Declares endless team rank rows of four ints, with item a single int here, and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class EndlessTeamRank {
		public int rank;
		public int headId;
		public int SubjoinId;
		public int item;
	}
	
	[Serializable]
	public class EndlessTeamRankMgr {
		public IList<EndlessTeamRank> EndlessTeamRank;
	}
}
