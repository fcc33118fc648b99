/*
 * Serializable record giving a float Z offset for each integer id, plus a list holder.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class WeaponSightOffset
	{
		public int id;
		public float offsetZ;
	}

	[Serializable]
	public class WeaponSightOffsetMgr
	{
		public IList<WeaponSightOffset> WeaponSightOffset;
	}
}
