using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One kill notice row with two notice lines and a sound.
	/// </summary>
	[Serializable] 
		public class NoticeKilling				//公告表
	{
	  public int id;		//ID
	  public string title;		//标题
	  public string outline;		//概述
	  public string placard1;		//第一行公告
	  public string placard2;		//第二行公告
	  /// <summary>
	  /// The sound is a string here, not the int ids used in other tables.
	  /// </summary>
	  public string sound;		//声音
	 
	}
	
}
