/*
 * Serializable row pairing an id with a name, here typed as string.
 */
using System;

namespace com.syvanex.data
{
	[Serializable] 
		public class PlayerName2				//玩家起名字2
	{
	  public int id;		//ID
	  public string name;		//name
	 
	}
	
}
