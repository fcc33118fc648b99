/*
 * Declares daily task rows and their list; besides the int reward values, window, form and dialog
 * are plain strings that the type does not interpret.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class DailyTask {
		public int id;
		public string tasksIcon;
		public string tasksBG;
		public string name;
		public string description;
		public int taskType;
		public int times;
		public int goldReward;
		public int expReward;
		public int honorReward;
		public int gemReward;
		public int pointReward;
		public string window;
		public string form;
		public string dialog;
	}
	
	[Serializable]
	public class DailyTaskMgr {
		public IList<DailyTask> DailyTask;
	}
}
