/*
 * Serializable row pairing an ordering id with a single name string.
 */
using System;

namespace com.syvanex.data
{
	[Serializable] 
		public class ServerName				//起名字服务器
	{
	  public int id;		//命名顺序ID
	  public string name;		//单词
	 
	}
	
}
