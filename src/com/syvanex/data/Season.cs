/*
 * Serializable season record whose start, end and closing values stay plain strings, plus a list
 * holder.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Season
	{
		public int id;
		public string name;
		public string seasonStart;
		public string seasonEnd;
		public string closingEntries;
	}

	[Serializable]
	public class SeasonMgr
	{
		public IList<Season> Season;
	}
}
