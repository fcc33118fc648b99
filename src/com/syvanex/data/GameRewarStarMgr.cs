/*
 * Holds GameRewarStar as a list of untyped objects, so readers must cast each element.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GameRewarStarMgr
	{
		public IList<object> GameRewarStar;
	}
}
