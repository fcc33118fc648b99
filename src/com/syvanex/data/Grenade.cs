/*
 * Grenade records mix float timings with int ranges, damages and bars, and GrenadeMgr lists the
 * records.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Grenade
	{
		public int id;
		public int launcher;
		/// <summary>
		/// flexibility is a float here, while Flash declares it as an int.
		/// </summary>
		public float flexibility;
		public float blastTime;
		public int impactRange;
		public int impactTime;
		public float falloff;
		public int blastSound;
		public int takinSound;
		public int blastEffect;
		public int blindTime;
		public int maxDamage;
		public int minDamage;
		public int bioDamage;
		public int blastRange;
		public int bar;
		public int bioBar;
		public int impactRangeBar;
		public int blastType;
		/// <summary>
		/// speedDown is also declared as a float in Gun.
		/// </summary>
		public float speedDown;
	}
	
	[Serializable]
	public class GrenadeMgr
	{
		public IList<Grenade> Grenade;
	}
}
