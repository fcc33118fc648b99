/*
 * Serializable container holding the SkillMissile rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SkillMissileMgr				//技能Missile
	{
		public IList<SkillMissile> SkillMissile;

	}

}
