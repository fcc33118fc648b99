using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One refit entry row.
	/// </summary>
	[Serializable] 
		public class RefitEntry				//改装项目表
	{
	  public int id;		//ID
	  public string name;		//名称
	  public string icon;		//图标
	  public string info;		//描述
	 
	}
	
}
