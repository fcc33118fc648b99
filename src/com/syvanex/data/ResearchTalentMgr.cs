/*
 * Serializable container holding the ResearchTalent rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class ResearchTalentMgr				//研发天赋表
	{
		public IList<ResearchTalent> ResearchTalent;

	}

}
