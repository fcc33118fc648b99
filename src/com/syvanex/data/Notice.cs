using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One notice row, holding only an id and its content.
	/// </summary>
	[Serializable] 
		public class Notice				//公告
	{
	  public int id;		//ID
	  public string content;		//内容
	 
	}
	
}
