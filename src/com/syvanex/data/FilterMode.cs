/*
 * Each FilterMode record holds a name and two int lists, mode and special, and FilterModeMgr lists
 * the records.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class FilterMode
	{
		public int id;
		public string name;
		public IList<int> mode;
		public IList<int> special;
	}
	
	[Serializable]
	public class FilterModeMgr
	{
		public IList<FilterMode> FilterMode;
	}
}
