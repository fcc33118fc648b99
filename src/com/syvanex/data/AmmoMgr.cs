/*
 * Declares ammo rows and their wrapper list; each row pairs int bonus values with int bar values
 * and names three fx_ entries as strings.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Ammo {
		public int id;
		public int goldShopId;
		public int gemShopId;
		public int basicDamagePlus;
		public int minDamagePlus;
		public int penetrationPlus;
		public int maxRangePlus;
		public int effectiveRangePlus;
		public int damagePlusBar;
		public int penetrationPlusBar;
		public int rangePlusBar;
		public string fx_trail;
		public string fx_hit;
		public string fx_blood;
	}
	
	[Serializable]
	public class AmmoMgr {
		public IList<Ammo> Ammo;
	}
}
