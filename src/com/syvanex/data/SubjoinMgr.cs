/*
 * Serializable container holding the Subjoin rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SubjoinMgr				//附加在表
	{
		public IList<Subjoin> Subjoin;

	}

}
