/*
 * Serializable data only: EquipGroup is one record, and EquipGroupMgr wraps the list of those
 * records.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class EquipGroup
	{
		public int id;
		public string note;
		public int group;
		public string name;
	}
	
	[Serializable]
	public class EquipGroupMgr
	{
		public IList<EquipGroup> EquipGroup;
	}
}
