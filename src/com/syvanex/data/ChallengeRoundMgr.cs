/*
 * Declares challenge round rows and their list; monsterGroupId and the six lists x through kz are
 * independent, with no length check between them.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class ChallengeRound {
		public int id;
		public IList<int> monsterGroupId;
		public IList<int> x;
		public IList<int> y;
		public IList<int> z;
		public IList<int> kx;
		public IList<int> ky;
		public IList<int> kz;
	}
	
	[Serializable]
	public class ChallengeRoundMgr {
		public IList<ChallengeRound> ChallengeRound;
	}
}
