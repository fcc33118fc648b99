/*
 * Serializable container holding the QuickGame rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class QuickGameMgr				//快速游戏表
	{
		public IList<QuickGame> QuickGame;

	}

}
