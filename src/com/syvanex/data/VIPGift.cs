using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One VIP gift row.
	/// </summary>
	[Serializable] 
		public class VIPGift				//VIP礼包
	{
	  public int id;		//编号
	  public string name;		//名称
	  public string title;		//连续覆盖字段开始：
	  public string pic;		//图片
	  public int vipLevel;		//VIP
	  public int gem;		//价格
	  /// <summary>
	  /// itemId, actorId and count are separate lists. Nothing here checks that their lengths
	  /// match.
	  /// </summary>
	  public IList<int> itemId;		//道具ID
	  public IList<int> actorId;		//角色造型ID
	  public string info;		//描述小字
	  public IList<int> count;		//份数
	  /// <summary>
	  /// An int flag rather than a bool.
	  /// </summary>
	  public int legendCard;		//是否赠送传奇
	 
	}
	
}
