/*
 * Serializable container holding the Talent rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class TalentMgr				//天赋表
	{
		public IList<Talent> Talent;

	}

}
