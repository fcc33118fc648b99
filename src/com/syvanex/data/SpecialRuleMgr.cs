/*
 * Serializable container holding the SpecialRule rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SpecialRuleMgr				//特殊规则
	{
		public IList<SpecialRule> SpecialRule;

	}

}
