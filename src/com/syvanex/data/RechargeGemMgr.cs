/*
 * Serializable container holding the RechargeGem rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class RechargeGemMgr				//血钻充值表
	{
		public IList<RechargeGem> RechargeGem;

	}

}
