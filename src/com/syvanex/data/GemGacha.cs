/*
 * GemGacha records share most Gacha fields and add info, rPoint, color, alias, footer and
 * chanceType, and GemGachaMgr lists the records.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GemGacha
	{
		public int ID;
		public int itemId;
		public int itemDuration;
		public int roleId;
		public string info;
		public int roleDuration;
		public int exp;
		public int rPoint;
		public int ammoVal;
		public string bg;
		public string color;
		public string alias;
		public int footer;
		public int type;
		public int ratio;
		/// <summary>
		/// range is typed IList&lt;int&gt; here, while Gacha declares range as object.
		/// </summary>
		public IList<int> range;
		public int unlockLevel;
		public int order;
		public int chanceType;
	}
	
	[Serializable]
	public class GemGachaMgr
	{
		public IList<GemGacha> GemGacha;
	}
}
