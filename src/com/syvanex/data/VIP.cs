/*
 * Serializable record of integer values and a string bg for each VIP level, plus a list holder.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class VIP
	{
		public int vipLevel;
		public int recharge;
		public int gold;
		public int exp;
		public int vipShow;
		public int vipGift;
		public string bg;
	}

	[Serializable]
	public class VIPMgr
	{
		public IList<VIP> VIP;
	}
}
