using System;

namespace com.syvanex.data
{
	/// <summary>
	/// Declared in PreloadConfig.cs but named Prefab. It is the row type for
	/// PreloadConfigMgr.Prefab.
	/// </summary>
	[Serializable] 
		public class Prefab				//预制体
	{
	  public string name;		//名称
	  public int count;		//数量
	 
	}
	
}
