/*
 * Serializable container for NoticeKilling rows, stored together as a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class NoticeKillingMgr				//公告表
	{
		public IList<NoticeKilling> NoticeKilling;

	}

}
