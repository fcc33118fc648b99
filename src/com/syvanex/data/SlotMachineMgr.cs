/*
 * Serializable container holding the SlotMachine rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SlotMachineMgr				//老虎机
	{
		public IList<SlotMachine> SlotMachine;

	}

}
