/*
 * Serializable Gacha records are held as one list by GachaMgr, and no member has logic of its own.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Gacha
	{
		public int ID;
		public int itemId;
		public int itemDuration;
		public int roleId;
		public int roleDuration;
		public int exp;
		public int ammoVal;
		public string icon;
		public string bg;
		public int type;
		public int ratio;
        /// <summary>
        /// This field is typed object, unlike the IList&lt;int&gt; range in GemGacha, so the shape
        /// of this value is not fixed by this class.
        /// </summary>
        public object range;
		public int unlockLevel;
		public int order;
	}
	
	[Serializable]
	public class GachaMgr
	{
		public IList<Gacha> Gacha;
	}
}
