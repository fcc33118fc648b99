using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One role appearance row.
	/// </summary>
	[Serializable] 
		public class Role				//角色造型表
	{
	  public int id;		//ID
	  public int camp;		//camp
	  public string name;		//名称
	  public int gender;		//性别
	  /// <summary>
	  /// An int flag rather than a bool.
	  /// </summary>
	  public int visible;		//显示隐藏形象
	  public int getType;		//获取类型
	  public int language;		//language label(关于获取方式提示，语音表中第一个值)
	  public int gift;		//赠送礼物(break)
	  public string icon;		//头像图标
	  public string nameBG;		//选择界面的名称背景
	  public string campBG;		//角色选择界面的阵营图标
	  public int newIcon;		//newIcon(break)
	  public string roleHead;		//角色头像
	  /// <summary>
	  /// gold, bloodGem and gem are separate prices. Unused currencies read as 0.
	  /// </summary>
	  public int gold;		//金币价格
	  public int bloodGem;		//血钻价格
	  public int gem;		//宝石价格
	  public int addHp;		//增加血量
	  public int time;		//时限
	  public string fp;		//FP动画
	  public string tp;		//TP动画
	  /// <summary>
	  /// offsetX and offsetY are ints, so the correction is in whole units.
	  /// </summary>
	  public int offsetX;		//角色展示镜头的位置校正
	  public int offsetY;		//角色展示镜头的位置校正
	  public string info;		//角色描述
	  public int bioProperty;		//bioProperty
	  public int bioSkill;		//bioSkill
	  public string fpBio;		//fpBioAnim
	  public int metal;		//metal
	  public int heavyMelee;		//heavyMelee
	  public string ui;		//ui illustration
	 
	}
	
}
