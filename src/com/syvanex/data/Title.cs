using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One title row. Its type is a string, not an int.
	/// </summary>
	[Serializable] 
		public class Title				//称号表
	{
	  public int id;		//ID
	  public string type;		//类型
	 
	}
	
}
