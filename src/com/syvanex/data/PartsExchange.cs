/*
 * Serializable row linking an exchange entry id to the partsId it names.
 */
using System;

namespace com.syvanex.data
{
	[Serializable] 
		public class PartsExchange				//零件兑换
	{
	  public int id;		//ID
	  public int partsId;		//零件ID
	 
	}
	
}
