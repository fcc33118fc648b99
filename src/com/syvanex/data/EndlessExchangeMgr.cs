/*
 * Declares endless exchange rows of seven int fields, including item, role and cost values, and
 * their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class EndlessExchange {
		public int id;
		public int itemId;
		public int num;
		public int rPoint;
		public int roleId;
		public int roleDuration;
		public int cost;
	}
	
	[Serializable]
	public class EndlessExchangeMgr {
		public IList<EndlessExchange> EndlessExchange;
	}
}
