/*
 * Serializable container holding the Task rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class TaskMgr				//技能表
	{
		public IList<Task> Task;

	}

}
