using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One persona row of dialogue strings.
	/// </summary>
	[Serializable] 
		public class Persona				//个性化系统随机对话库
	{
	  public int id;		//ID
	  public string fusionDia;		//融合成功提示
	  public string winDia1;		//战斗胜利
	  public string winDia2;		//战斗胜利
	  /// <summary>
	  /// LoseDia1 and LoseDia2 start with a capital letter, unlike winDia1 and winDia2.
	  /// </summary>
	  public string LoseDia1;		//战斗失败
	  public string LoseDia2;		//战斗失败
	  public string tavernDia;		//酒馆对话
	  /// <summary>
	  /// dia1 to dia5 are five separate fields rather than a list. Adding a sixth line needs a new
	  /// field.
	  /// </summary>
	  public string dia1;		//主界面随机对话1
	  public string dia2;		//主界面随机对话2
	  public string dia3;		//主界面随机对话3
	  public string dia4;		//主界面随机对话4
	  public string dia5;		//主界面随机对话5
	  public string present;		//赠礼提示
	  public string getSkill;		//天赋提示
	  public string getTicket;		//集卡提示
	  public string getEXP;		//获得经验提示
	  public string likeDia1;		//赠礼开心
	  public string likeDia2;		//赠礼开心
	  public string dislikeDia1;		//赠礼不开心
	  public string dislikeDia2;		//赠礼不开心
	  public string dismiss;		//遣散对白
	  /// <summary>
	  /// A list of object, so each entry must be cast by the caller to whatever type the
	  /// deserializer produced.
	  /// </summary>
	  public IList<object> like;		//喜欢赠礼ID
	 
	}
	
}
