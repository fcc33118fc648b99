using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One prop row.
	/// </summary>
	[Serializable] 
		public class Prop				//道具表
	{
	  public int id;		//ID
	  public string name;		//名称
	  public string icon;		//图标
	  public int time;		//持续时间
	  public int type;		//道具类型
	  public string boxResource;		//箱子资源
	  /// <summary>
	  /// val is a generic parameter whose meaning depends on type.
	  /// </summary>
	  public int val;		//参数
	 
	}
	
}
