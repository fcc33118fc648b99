/*
 * Declares emoticon rows, each an id with content text, and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Emoticon {
		public int id;
		public string content;
	}
	
	[Serializable]
	public class EmoticonMgr {
		public IList<Emoticon> Emoticon;
	}
}
