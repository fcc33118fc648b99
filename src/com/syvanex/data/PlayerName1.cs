/*
 * Serializable row of an id and a name, with the name typed as object.
 */
using System;

namespace com.syvanex.data
{
	[Serializable] 
		public class PlayerName1				//玩家起名字1
	{
	  public int id;		//ID
	  public object name;		//name
	 
	}
	
}
