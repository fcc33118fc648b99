/*
 * Serializable container holding the RobotDesc rows in a single list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class RobotDescMgr				//机器人陪练列表
	{
		public IList<RobotDesc> RobotDesc;

	}

}
