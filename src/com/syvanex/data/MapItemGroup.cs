/*
 * MapItemGroup rows pair float pos and size lists with itemid and itemnum int lists, and
 * MapItemGroupMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class MapItemGroup
	{
		public int id;
		public IList<float> pos;
		public IList<float> size;
		public IList<int> itemid;
		public IList<int> itemnum;
	}
	
	[Serializable]
	public class MapItemGroupMgr
	{
		public IList<MapItemGroup> MapItemGroup;
	}
}
