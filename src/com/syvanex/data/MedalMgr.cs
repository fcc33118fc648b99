/*
 * Serializable container wrapping the Medal definitions in one list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class MedalMgr				//Medal
	{
		public IList<Medal> Medal;

	}

}
