/*
 * Serializable container holding PartsExchange rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class PartsExchangeMgr				//零件兑换
	{
		public IList<PartsExchange> PartsExchange;

	}

}
