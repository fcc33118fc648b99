/*
 * Serializable container holding the RechargeGemApp rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class RechargeGemAppMgr				//血钻充值表(应用内)
	{
		public IList<RechargeGemApp> RechargeGemApp;

	}

}
