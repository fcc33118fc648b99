/*
 * Serializable container holding the SeekProp rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SeekPropMgr				//捉迷藏道具列表
	{
		public IList<SeekProp> SeekProp;

	}

}
