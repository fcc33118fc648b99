/*
 * Serializable container holding the Sight rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SightMgr				//瞄具
	{
		public IList<Sight> Sight;

	}

}
