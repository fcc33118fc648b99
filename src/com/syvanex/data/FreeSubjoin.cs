/*
 * Each FreeSubjoin record ties an actorid and a named actorPart to a linkPos, and FreeSubjoinMgr
 * lists the records.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class FreeSubjoin
	{
		public int id;
		public int actorid;
		public string actorPart;
		public int linkPos;
	}
	
	[Serializable]
	public class FreeSubjoinMgr
	{
		public IList<FreeSubjoin> FreeSubjoin;
	}
}
