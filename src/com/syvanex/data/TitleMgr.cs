/*
 * Serializable container holding the Title rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class TitleMgr				//称号表
	{
		public IList<Title> Title;

	}

}
