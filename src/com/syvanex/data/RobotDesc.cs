using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One practice robot row.
	/// </summary>
	[Serializable] 
		public class RobotDesc				//机器人陪练列表
	{
	  public int id;		//ID
	  public int actorId;		//Actor编号
	  public int rank;		//排位赛等级
	  public int head;		//头像
	  public int level;		//切磋难度
	  public string name;		//角色名称
	  /// <summary>
	  /// primWeapon, viceWeapon and dagger are separate weapon ids.
	  /// </summary>
	  public int primWeapon;		//主武器ID
	  public int viceWeapon;		//副武器ID
	  public int dagger;		//匕首
	  public int killScore;		//击杀得分
	 
	}
	
}
