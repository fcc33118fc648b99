/*
 * Serializable container holding the SubjoinOffset rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SubjoinOffsetMgr				//附加在偏移表
	{
		public IList<SubjoinOffset> SubjoinOffset;

	}

}
