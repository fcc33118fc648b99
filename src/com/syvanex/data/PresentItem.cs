using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One present item row.
	/// </summary>
	[Serializable] 
		public class PresentItem				//赠送道具
	{
	  public int id;		//id
	  public int itemId;		//道具ID
	  public string desc;		//描述
	 
	}
	
}
