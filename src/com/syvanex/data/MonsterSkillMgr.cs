/*
 * Serializable container holding the MonsterSkill rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class MonsterSkillMgr				//怪物主动技能表
	{
		public IList<MonsterSkill> MonsterSkill;

	}

}
