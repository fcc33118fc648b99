/*
 * Serializable container holding the Role rows in a single list field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class RoleMgr				//角色造型表
	{
		public IList<Role> Role;

	}

}
