/*
 * Fusion records have no id field and start with itemId and partsId, followed by amounts and
 * exchange values, and FusionMgr holds the list.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Fusion
	{
		public int itemId;
		public int partsId;
		public int number;
		public int honor;
		public int gem;
		public int gold;
		public int exchange;
		public int exchangeNum;
		public int martial;
		public int exchangeGem;
		public int tP;
	}
	
	[Serializable]
	public class FusionMgr
	{
		public IList<Fusion> Fusion;
	}
}
