/*
 * Serializable container holding the SkillSpeedUp rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class SkillSpeedUpMgr				//技能speedUP
	{
		public IList<SkillSpeedUp> SkillSpeedUp;

	}

}
