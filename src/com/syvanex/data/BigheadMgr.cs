/*
 * Declares bighead rows and their list; the bighead field is the only float value.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Bighead {
		public int id;
		public string name;
		public int score;
		public float bighead;
		public int hp;
	}
	
	[Serializable]
	public class BigheadMgr {
		public IList<Bighead> Bighead;
	}
}
