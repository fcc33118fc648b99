/*
 * Serializable container holding the Text rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class TextMgr				//gameText
	{
		public IList<Text> Text;

	}

}
