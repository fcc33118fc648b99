/*
 * Declares endless reward rows per round and their list; gold and Exp each pair an int base with a
 * float coefficient.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class EndlessReward {
		public int round;
		public int baseGold;
		public float goldCoefficient;
		public int baseExp;
		public float ExpCoefficient;
		public int token;
		public IList<int> item;
		public IList<int> itemNum;
	}
	
	[Serializable]
	public class EndlessRewardMgr {
		public IList<EndlessReward> EndlessReward;
	}
}
