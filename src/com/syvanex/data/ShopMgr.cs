/*
 * Serializable container holding the Shop rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class ShopMgr				//商店
	{
		public IList<Shop> Shop;

	}

}
