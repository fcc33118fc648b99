/*
 * Each Head row links a head string to the vip, giftId, champion and itemId ints, and HeadMgr
 * lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Head
	{
		public int id;
		public string head;
		public int vip;
		public int giftId;
		public int champion;
		public int itemId;
	}
	
	[Serializable]
	public class HeadMgr
	{
		public IList<Head> Head;
	}
}
