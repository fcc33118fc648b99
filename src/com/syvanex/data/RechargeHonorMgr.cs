/*
 * Serializable container holding the RechargeHonor rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class RechargeHonorMgr				//精英令充值表
	{
		public IList<RechargeHonor> RechargeHonor;

	}

}
