/*
 * Declares bow rows and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Bow {
		public int id;
		public int criticalDamageRate;
		public float normalTime;
		public float chargeTime;
		public float sightTime;
		public int normalSpeed;
		public int criticalSpeed;
		public float fireTime;
		public int ammoid;
		public int sightFov;
		public int sightOffset;
		/// <summary>
		/// rotate, rotateL and the three ammo_scale lists have no fixed length in the type;
		/// ammo_scale_female holds floats while the other two scale lists hold ints.
		/// </summary>
		public IList<int> rotate;
		public IList<int> rotateL;
		public string fx_critical;
		public string fx_sc_charge;
		public string fx_sc_critical;
		public IList<int> ammo_scale_fp;
		public IList<int> ammo_scale_male;
		public IList<float> ammo_scale_female;
	}
	
	[Serializable]
	public class BowMgr {
		public IList<Bow> Bow;
	}
}
