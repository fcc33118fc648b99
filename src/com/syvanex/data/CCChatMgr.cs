/*
 * Declares CCChat rows, each a word string with an int icon, and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class CCChat {
		public int id;
		public string word;
		public int icon;
	}
	
	[Serializable]
	public class CCChatMgr {
		public IList<CCChat> CCChat;
	}
}
