/*
 * Declares CCTask rows and their list; description is an int, not text.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class CCTask {
		public int id;
		public int description;
		public int taskType;
		public int times;
		public int gem;
		public int honor;
		public int gold;
		public int researchPoints;
		/// <summary>
		/// The three item lists hold object, so their element types are not fixed.
		/// </summary>
		public IList<object> item;
		public IList<object> itemTime;
		public IList<object> itemNum;
	}
	
	[Serializable]
	public class CCTaskMgr {
		public IList<CCTask> CCTask;
	}
}
