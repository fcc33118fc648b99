/*
 * Serializable container holding QuitBan rows, each an id and time value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class QuitBanMgr				//退出禁赛表
	{
		public IList<QuitBan> QuitBan;

	}

}
