/*
 * Serializable holder that keeps the game's map stages as one MapStage list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class MapStageMgr				//game map stage
	{
		public IList<MapStage> MapStage;

	}

}
