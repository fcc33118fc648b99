/*
 * Declares clan expansion rows of three ints with no id, and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class ClanExpansion {
		public int guildActivity;
		public int members;
		public int expandCosts;
	}
	
	[Serializable]
	public class ClanExpansionMgr {
		public IList<ClanExpansion> ClanExpansion;
	}
}
