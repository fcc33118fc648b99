/*
 * Serializable container holding PlayerName2 rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class PlayerName2Mgr				//玩家起名字2
	{
		public IList<PlayerName2> PlayerName2;

	}

}
