using System;

namespace com.syvanex.data
{
	/// <summary>
	/// Named Text. A file that also imports another namespace with a Text type must qualify the
	/// name.
	/// </summary>
	[Serializable] 
		public class Text				//gameText
	{
	  public int id;		//id
	  public string content;		//内容
	 
	}
	
}
