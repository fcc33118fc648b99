/*
 * LineName rows pair an id with a name, and LineNameMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class LineName
	{
		public int id;
		public string name;
	}
	
	[Serializable]
	public class LineNameMgr
	{
		public IList<LineName> LineName;
	}
}
