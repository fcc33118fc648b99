using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// This file declares the GameMode class. The mode family class lives in GameModeFamily.cs.
	/// </summary>
	[Serializable]
	public class GameMode
	{
		public const int BOMB = 2;
		public const int MODE_GOLD_GET = 22;

		public int id;
		public string name;
		public int newMode;
		public int autoFire;
        public string icon;
        public string tips;
   	}
	
	/// <summary>
	/// Holds every GameMode row, exposed as a single list.
	/// </summary>
	[Serializable]
	public class GameModeMgr
	{
		public IList<GameMode> GameMode;
	}
}
