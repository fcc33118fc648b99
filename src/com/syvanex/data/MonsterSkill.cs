using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One monster active skill row. Its id field is capitalised as Id.
	/// </summary>
	[Serializable] 
		public class MonsterSkill				//怪物主动技能表
	{
	  /// <summary>
	  /// Capital Id, unlike the lowercase id used in most other rows.
	  /// </summary>
	  public int Id;		//Id
	  public int type;		//类型
	  public int range;		//射程
	  /// <summary>
	  /// readytime is a float, while range and damage are ints.
	  /// </summary>
	  public float readytime;		//准备时间
	  public string readyAct;		//准备动作名
	  public string readyFX;		//准备时特效
	  public int readyAudio;		//准备声音
	  public string fireAct;		//发射动作名
	  public string fireFX;		//发射特效
	  public int fireAudio;		//发射声音
	  public int damage;		//发射子弹的伤害
	 
	}
	
}
