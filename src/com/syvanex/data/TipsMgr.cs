/*
 * Serializable container whose list, named Tips, holds Tip records.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class TipsMgr				//游戏过程中提示表
	{
		public IList<Tip> Tips;

	}

}
