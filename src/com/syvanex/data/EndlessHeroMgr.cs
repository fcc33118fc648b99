/*
 * Declares endless hero rows that carry round and heroLv with no id field, and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class EndlessHero {
		public int round;
		public int heroLv;
		public int hp;
		public int dameage;
	}
	
	[Serializable]
	public class EndlessHeroMgr {
		public IList<EndlessHero> EndlessHero;
	}
}
