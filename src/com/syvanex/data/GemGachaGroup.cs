/*
 * Each GemGachaGroup holds range, itemId and ratio1 as int lists beside a single type, and
 * GemGachaGroupMgr lists the records.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GemGachaGroup
	{
		public int id;
		public IList<int> range;
		public int type;
		public IList<int> itemId;
		public IList<int> ratio1;
	}
	
	[Serializable]
	public class GemGachaGroupMgr
	{
		public IList<GemGachaGroup> GemGachaGroup;
	}
}
