using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One hide-and-seek prop row.
	/// </summary>
	[Serializable] 
		public class SeekProp				//捉迷藏道具列表
	{
	  public int id;		//id
	  public string name;		//name
	  public int hp;		//HP
	  public int speed;		//speed
	  /// <summary>
	  /// The comment calls this a speed bonus although the field is named jump.
	  /// </summary>
	  public int jump;		//速度加成
	  public string res;		//资源
	  /// <summary>
	  /// Collision and camera values are floats, while hp and speed are ints.
	  /// </summary>
	  public float radius;		//碰撞范围
	  public float height;		//身体高度
	  public float cameraDis;		//跟随距离
	  public float cameraHigh;		//镜头高度
	  public string transformEffect;		//变形特效
	  public string hitEffect;		//受击特效
	  public string deathEffect;		//死亡特效
	  public string icon;		//图标
	  /// <summary>
	  /// Sound ids are ints, unlike the string effect paths above.
	  /// </summary>
	  public int lockSoundId;		//锁定音效
	  public int unlockSoundId;		//解除锁定音效
	  public int jumpSoundId;		//跳跃音效
	  public int deathSoundId;		//死亡音效
	  public int tauntSoundId;		//嘲讽音效
	  /// <summary>
	  /// Default rotation held as an int.
	  /// </summary>
	  public int rotation;		//默认旋转角度
	  public float heightModify;		//角色高度修正
	  public float nameHeight;		//名字的高度
	 
	}
	
}
