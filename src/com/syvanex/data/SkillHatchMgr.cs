/*
 * Serializable container holding the SkillHatch rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SkillHatchMgr				//技能hatch
	{
		public IList<SkillHatch> SkillHatch;

	}

}
