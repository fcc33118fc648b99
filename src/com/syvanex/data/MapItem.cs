/*
 * MapItem rows hold a resource, an int visible field, a float pos list and the type and value
 * ints, and MapItemMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class MapItem
	{
		public int id;
		public string name;
		public string resource;
		public int visible;
		public IList<float> pos;
		public int type;
		public int value;
		public int audioid;
		public string fx;
	}
	
	[Serializable]
	public class MapItemMgr
	{
		public IList<MapItem> MapItem;
	}
}
