/*
 * Serializable container holding PlayerName1 rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class PlayerName1Mgr				//玩家起名字1
	{
		public IList<PlayerName1> PlayerName1;

	}

}
