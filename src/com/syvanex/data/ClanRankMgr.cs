/*
 * Declares clan rank rows and their list; rows carry rank instead of an id field, and color is a
 * string.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class ClanRank {
		public int rank;
		public int active;
		public int floor;
		public string name;
		public int activeDecline;
		public string color;
	}
	
	[Serializable]
	public class ClanRankMgr {
		public IList<ClanRank> ClanRank;
	}
}
