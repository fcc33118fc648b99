/*
 * Serializable container holding the Prop rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class PropMgr				//道具表
	{
		public IList<Prop> Prop;

	}

}
