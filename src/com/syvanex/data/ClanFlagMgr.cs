/*
 * Declares clan flag rows, each an id and an icon string, and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class ClanFlag {
		public int id;
		public string icon;
	}
	
	[Serializable]
	public class ClanFlagMgr {
		public IList<ClanFlag> ClanFlag;
	}
}
