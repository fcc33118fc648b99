/*
 * MainlineTask is a list of untyped objects, and no record class is declared for it.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class MainlineTaskMgr
	{
		public IList<object> MainlineTask;
	}
}
