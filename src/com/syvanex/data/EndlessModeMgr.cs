/*
 * Declares endless mode rows and their list; startTime and endTime are strings, so the type does
 * not parse them as times.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class EndlessMode {
		public int id;
		public string startTime;
		public string endTime;
		public int enterNum;
		public int vipEnterNum;
		public IList<int> round;
		public IList<int> maxTime;
		public int baseHp;
		public IList<int> basePlace;
	}
	
	[Serializable]
	public class EndlessModeMgr {
		public IList<EndlessMode> EndlessMode;
	}
}
