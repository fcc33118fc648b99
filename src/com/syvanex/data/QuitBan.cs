using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One quit ban row, with time in minutes.
	/// </summary>
	[Serializable] 
		public class QuitBan				//退出禁赛表
	{
	  public int id;		//id
	  public int time;		//分钟
	 
	}
	
}
