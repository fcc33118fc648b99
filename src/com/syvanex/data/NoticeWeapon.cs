/*
 * Serializable record pairing a modelType number with an outline text; it has no id field.
 */
using System;

namespace com.syvanex.data
{
	[Serializable] 
		public class NoticeWeapon				//重要武器概述表
	{
	  public int modelType;		//moduleType
	  public string outline;		//概述
	 
	}
	
}
