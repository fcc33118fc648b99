/*
 * Serializable container holding the PropMap rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class PropMapMgr				//地图上的道具设置
	{
		public IList<PropMap> PropMap;

	}

}
