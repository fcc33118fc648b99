/*
 * Declares rows that pair win with score, and their wrapper list; these rows carry no id.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class AuditionWinScore {
		public int win;
		public int score;
	}
	
	[Serializable]
	public class AuditionWinScoreMgr {
		public IList<AuditionWinScore> AuditionWinScore;
	}
}
