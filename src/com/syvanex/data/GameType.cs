/*
 * Each GameType pairs an int id with a type string, and GameTypeMgr lists them.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GameType
	{
		public int id;
		public string type;
	}
	
	[Serializable]
	public class GameTypeMgr
	{
		public IList<GameType> GameType;
	}
}
