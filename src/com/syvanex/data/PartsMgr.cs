/*
 * Serializable container whose list is named Parts but holds Part records.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class PartsMgr				//零件
	{
		public IList<Part> Parts;

	}

}
