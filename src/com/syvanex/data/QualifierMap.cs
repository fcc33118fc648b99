/*
 * Serializable pair of two integers, id and pro, plus a list holder.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class QualifierMap
	{
		public int id;
		public int pro;
	}

	[Serializable]
	public class QualifierMapsMgr
	{
		public IList<QualifierMap> QualifierMaps;
	}
}
