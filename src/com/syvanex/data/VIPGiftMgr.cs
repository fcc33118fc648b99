using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// Serializable container holding the VIPGift rows in a single list field.
	/// </summary>
	[Serializable] 
	public class VIPGiftMgr				//VIP礼包
	{
		public IList<VIPGift> VIPGift;

	}

}
