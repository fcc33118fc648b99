/*
 * Serializable container holding the Recharge rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class RechargeMgr				//充值
	{
		public IList<Recharge> Recharge;

	}

}
