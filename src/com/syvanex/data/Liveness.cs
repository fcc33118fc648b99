/*
 * Liveness rows hold a type, a liveness amount and a name, and LivenessMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Liveness
	{
		public int type;
		public int liveness;
		public string name;
	}
	
	[Serializable]
	public class LivenessMgr
	{
		public IList<Liveness> Liveness;
	}
}
