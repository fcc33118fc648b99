/*
 * Declares CCSchedule rows, each an id with an int list named group.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class CCSchedule {
		public int id;
		public IList<int> group;
	}
	
	[Serializable]
	public class CCScheduleMgr {
		public IList<CCSchedule> CCSchedule;
	}
}
