/*
 * Declares CostRelive rows, each an id with three int lists, and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class CostRelive {
		public int id;
		public IList<int> num;
		public IList<int> cost;
		public IList<int> reliveCoin;
	}
	
	[Serializable]
	public class CostReliveMgr {
		public IList<CostRelive> CostRelive;
	}
}
