using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One tier row.
	/// </summary>
	[Serializable] 
		public class Tier				//营等级表
	{
	  public int id;		//次序
	  public string name;		//等级名称
	  public int score;		//排位分数
	  public int winModulus;		//赢得蔓越莓值
	  public int loseModulus;		//输掉蔓越莓值
	  /// <summary>
	  /// An int score deducted for leaving a match early.
	  /// </summary>
	  public int punishScore;		//中途离开扣除排位分值
	  public string icon;		//icon
	  public int iconNumber;		//图标替代数字
	  public string info;		//tip显示
	  public string bg_big;		//大背景
	  public string bg_middle;		//中背景
	  public string bg_small;		//小背景
	 
	}
	
}
