/*
 * Serializable container holding the RechargeGold rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class RechargeGoldMgr				//金币充值表
	{
		public IList<RechargeGold> RechargeGold;

	}

}
