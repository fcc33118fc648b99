/*
 * Serializable score record with a fail score and two integer lists, plus a list holder.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class QualifierScore
	{
		public int failScore;
		public IList<int> wins;
		public IList<int> winsScore;
	}

	[Serializable]
	public class QualifierScoreMgr
	{
		public IList<QualifierScore> QualifierScore;
	}
}
