/*
 * Serializable container holding the Persona dialogue rows in one list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class PersonaMgr				//个性化系统随机对话库
	{
		public IList<Persona> Persona;

	}

}
