using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One special rule row.
	/// </summary>
	[Serializable] 
		public class SpecialRule				//特殊规则
	{
	  public int id;		//类型编号
	  public string name;		//名称
	  public string info;		//描述
	  public int num;		//数量值
	  /// <summary>
	  /// The only float among these fields.
	  /// </summary>
	  public float goldRewardRatio;		//商城币奖励比例增加值
	  public int mainEquipArgs;		//primary weapon
	  public int mainEquipType;		//重要武器类型参数
	  public int viceEquipArgs;		//secondary weapon
	  public int grenadeArgs;		//grenade
	  public string icon;		//显示图标
	  public string tips;		//降落图片资源路径
	 
	}
	
}
