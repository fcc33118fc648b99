/*
 * Holds armour rows as a list of object, with no fixed row type.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class ArmourMgr {
		public IList<object> Armour;
	}
}
