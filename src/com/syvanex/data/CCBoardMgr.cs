/*
 * Declares CCBoard rows and their list; visible is stored as an int, not a bool.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class CCBoard {
		public int id;
		public string name;
		public int visible;
		public int type;
	}
	
	[Serializable]
	public class CCBoardMgr {
		public IList<CCBoard> CCBoard;
	}
}
