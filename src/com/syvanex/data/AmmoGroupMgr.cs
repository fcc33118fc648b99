/*
 * Declares ammo group rows, each an id with two strings, and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class AmmoGroup {
		public int id;
		public string name;
		public string tab;
	}
	
	[Serializable]
	public class AmmoGroupMgr {
		public IList<AmmoGroup> AmmoGroup;
	}
}
