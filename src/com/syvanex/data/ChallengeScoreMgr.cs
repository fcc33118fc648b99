/*
 * Declares challenge score rows and their list; isMetering and isMedal are ints, not bools, and
 * medalIcon is a string.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class ChallengeScore {
		public int id;
		public string content;
		public int num;
		public int isMetering;
		public int isMedal;
		public string medalIcon;
		public int textid;
	}
	
	[Serializable]
	public class ChallengeScoreMgr {
		public IList<ChallengeScore> ChallengeScore;
	}
}
