/*
 * Serializable record pairing an id with begin and end values and two start/end time windows, all
 * kept as unparsed strings, plus a list holder.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Qualifier
	{
		public int id;
		public string qualifierBegin;
		public string qualifierEnd;
		public int qualifierNum;
		public string qualifierStartTime1;
		public string qualifierEndTime1;
		public string qualifierStartTime2;
		public string qualifierEndTime2;
	}

	[Serializable]
	public class QualifierMgr
	{
		public IList<Qualifier> Qualifier;
	}
}
