/*
 * Serializable container holding the Price rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class PriceMgr				//价格表
	{
		public IList<Price> Price;

	}

}
