/*
 * ItemPackage rows hold item and role ids with their times, item numbers and ratios as int lists,
 * plus a single type.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class ItemPackage
	{
		public int id;
		public IList<int> itemId;
		public IList<int> itemTime;
		public IList<int> roleId;
		public IList<int> roleTime;
		public IList<int> itemNumber;
		public int type;
		/// <summary>
		/// Nothing in this class ties the length of ratio to the length of itemId.
		/// </summary>
		public IList<int> ratio;
	}
	
	[Serializable]
	public class ItemPackageMgr
	{
		public IList<ItemPackage> ItemPackage;
	}
}
