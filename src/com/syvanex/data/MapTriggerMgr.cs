/*
 * Serializable holder whose single field keeps the MapTrigger records as a list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class MapTriggerMgr				//game MapTrigger header
	{
		public IList<MapTrigger> MapTrigger;

	}

}
