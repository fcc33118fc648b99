/*
 * Serializable container holding the SkillLaser rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SkillLaserMgr				//技能laser
	{
		public IList<SkillLaser> SkillLaser;

	}

}
