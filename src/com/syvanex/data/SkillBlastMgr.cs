/*
 * Serializable container holding the SkillBlast rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SkillBlastMgr				//技能blast
	{
		public IList<SkillBlast> SkillBlast;

	}

}
