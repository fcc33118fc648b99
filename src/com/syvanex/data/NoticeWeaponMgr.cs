/*
 * Serializable container holding NoticeWeapon rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class NoticeWeaponMgr				//重要武器概述表
	{
		public IList<NoticeWeapon> NoticeWeapon;

	}

}
