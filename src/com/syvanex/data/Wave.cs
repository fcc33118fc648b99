/*
 * Serializable wave record of id lists grouped by near, middle and far, each split into normal and
 * craze, plus a list holder.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Wave
	{
		public int id;
		public int cutoff;
		public IList<int> harrowNearNormalIds;
		public IList<int> harrowNearCrazeIds;
		public IList<int> harrowMiddleNormalIds;
		public IList<int> harrowMiddleCrazeIds;
		public IList<int> harrowFarNormalIds;
		public IList<int> harrowFarCrazeIds;
		/// <summary>
		/// Stored apart from harrowRandIds; nothing here checks one against the other.
		/// </summary>
		public int harrowRandCount;
		public IList<int> harrowRandIds;
		public IList<int> boxNormals;
		public IList<int> boxCrazes;
		public int boxRandCount;
		public IList<int> boxRandIds;
	}

	[Serializable]
	public class WaveMgr
	{
		public IList<Wave> Wave;
	}
}
