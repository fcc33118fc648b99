/*
 * Serializable row pairing an int id with a limit held as a string.
 */
using System;

namespace com.syvanex.data
{
	[Serializable] 
		public class StarLimit				//解锁限制
	{
	  public int id;		//secondId
	  public string limit;		//limit
	 
	}
	
}
