/*
 * Serializable container holding the SkillShield rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SkillShieldMgr				//技能shield
	{
		public IList<SkillShield> SkillShield;

	}

}
