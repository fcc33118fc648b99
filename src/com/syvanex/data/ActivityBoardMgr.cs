/*
 * Declares activity board rows and a wrapper list of them; every field is public and stays zero or
 * null unless something assigns it.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class ActivityBoard {
		public int id;
		public int type;
		public string name;
		public int state;
		public string title;
		public string content;
		public string window;
		public string dialog;
		public string platform;
		public int group;
		public int pic;
		public int weight;
	}
	
	[Serializable]
	public class ActivityBoardMgr {
		public IList<ActivityBoard> ActivityBoard;
	}
}
