/*
 * Serializable container for Notice rows, each an id with its text content.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class NoticeMgr				//公告
	{
		public IList<Notice> Notice;

	}

}
