/*
 * LocLocalNotifi rows pair an id with content, and the list field in LocalNotifiMgr starts with a
 * lower-case letter.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class LocLocalNotifi
	{
		public int id;
		public string content;
	}
	
	[Serializable]
	public class LocalNotifiMgr
	{
		public IList<LocLocalNotifi> locLocalNotifi;
	}
}
