/*
 * Serializable container holding the Suit rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SuitMgr				//归队套装
	{
		public IList<Suit> Suit;

	}

}
