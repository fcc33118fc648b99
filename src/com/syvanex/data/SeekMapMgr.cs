/*
 * Serializable container holding the SeekMap rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SeekMapMgr				//捉迷藏地图列表
	{
		public IList<SeekMap> SeekMap;

	}

}
