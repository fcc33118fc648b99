/*
 * Each FightEffect pairs an int id with a name, and FightEffectMgr lists them.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class FightEffect
	{
		public int id;
		public string name;
	}
	
	[Serializable]
	public class FightEffectMgr
	{
		public IList<FightEffect> FightEffect;
	}
}
