/*
 * Declares clan icon rows, each an id and an icon string, and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class ClanIcon {
		public int id;
		public string icon;
	}
	
	[Serializable]
	public class ClanIconMgr {
		public IList<ClanIcon> ClanIcon;
	}
}
