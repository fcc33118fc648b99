/*
 * Serializable container holding the ServerName rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class ServerNameMgr				//起名字服务器
	{
		public IList<ServerName> ServerName;

	}

}
