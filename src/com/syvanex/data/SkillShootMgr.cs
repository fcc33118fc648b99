/*
 * Serializable container holding the SkillShoot rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SkillShootMgr				//技能shoot
	{
		public IList<SkillShoot> SkillShoot;

	}

}
