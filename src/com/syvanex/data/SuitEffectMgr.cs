/*
 * Serializable container holding the SuitEffect rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SuitEffectMgr				//归队套装效果
	{
		public IList<SuitEffect> SuitEffect;

	}

}
