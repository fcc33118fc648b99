/*
 * Serializable container holding the Melee rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class MeleeMgr				//Melee
	{
		public IList<Melee> Melee;

	}

}
