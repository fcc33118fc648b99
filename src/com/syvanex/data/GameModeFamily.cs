/*
 * Like FilterMode, each GameModeFamily has mode and special int lists, plus _offline variants of
 * both, and GameModeFamilyMgr lists the records.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GameModeFamily
	{
		public int id;
		public string name;
		public IList<int> mode;
		public IList<int> special;
		public IList<int> mode_offline;
		public IList<int> special_offline;
	}
	
	[Serializable]
	public class GameModeFamilyMgr
	{
		public IList<GameModeFamily> GameModeFamily;
	}
}
