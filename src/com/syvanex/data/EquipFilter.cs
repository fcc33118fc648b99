/*
 * Serializable data only: EquipFilter is one record, and EquipFilterMgr carries the list of them.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class EquipFilter
	{
		public int id;
		public string name;
		public int position;
		public int group;
	}
	
	[Serializable]
	public class EquipFilterMgr
	{
		public IList<EquipFilter> EquipFilter;
	}
}
