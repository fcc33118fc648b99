/*
 * MailBoard rows hold a type plus title, sender and content text, and MailBoardMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class MailBoard
	{
		public int id;
		public int type;
		public string title;
		public string sender;
		public string content;
	}
	
	[Serializable]
	public class MailBoardMgr
	{
		public IList<MailBoard> MailBoard;
	}
}
