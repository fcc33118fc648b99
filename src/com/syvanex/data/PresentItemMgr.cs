/*
 * Serializable container holding the PresentItem rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class PresentItemMgr				//赠送道具
	{
		public IList<PresentItem> PresentItem;

	}

}
