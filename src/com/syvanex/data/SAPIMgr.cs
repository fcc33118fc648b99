/*
 * Serializable container holding the SAPI rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SAPIMgr				//SAPI
	{
		public IList<SAPI> SAPI;

	}

}
