/*
 * Serializable container holding Researcher rows, which carry researchLevel rather than an id.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class ResearcherMgr				//研发天赋消耗表
	{
		public IList<Researcher> Researcher;

	}

}
