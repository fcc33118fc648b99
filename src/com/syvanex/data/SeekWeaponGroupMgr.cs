/*
 * Serializable container holding the SeekWeaponGroup rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SeekWeaponGroupMgr				//捉迷藏组合武器表
	{
		public IList<SeekWeaponGroup> SeekWeaponGroup;

	}

}
