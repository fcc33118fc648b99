/*
 * Serializable container holding the RefitEntry rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class RefitEntryMgr				//改装项目表
	{
		public IList<RefitEntry> RefitEntry;

	}

}
