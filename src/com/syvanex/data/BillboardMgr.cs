/*
 * Declares billboard rows, each naming a panel string with an int state, and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Billboard {
		public int id;
		public string name;
		public string panel;
		public int state;
	}
	
	[Serializable]
	public class BillboardMgr {
		public IList<Billboard> Billboard;
	}
}
