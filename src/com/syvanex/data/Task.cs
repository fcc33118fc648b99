using System;

namespace com.syvanex.data
{
	/// <summary>
	/// The class is named Task but its comment describes a skill table.
	/// </summary>
	[Serializable] 
		public class Task				//技能表
	{
	  public int id;		//ID
	  public string name;		//名称
	  public string subName;		//副标题
	  public string icon;		//图标
	  public string info;		//描述
	  /// <summary>
	  /// An int weapon type id.
	  /// </summary>
	  public int modelType;		//武器类型解锁
	  public int mastery;		//修为
	  public int takeInAcc;		//拿出速度加成
	  public int reloadAcc;		//换弹速度加成
	 
	}
	
}
