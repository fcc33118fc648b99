/*
 * Serializable container holding the SkillRapid rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SkillRapidMgr				//技能rapid
	{
		public IList<SkillRapid> SkillRapid;

	}

}
