/*
 * Serializable container for MemberLimit rows, each pairing an id, limit and name.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class MemberLimitMgr				//limit member
	{
		public IList<MemberLimit> MemberLimit;

	}

}
