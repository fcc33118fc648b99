using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One per-map prop setup row. Here id is the map id.
	/// </summary>
	[Serializable] 
		public class PropMap				//地图上的道具设置
	{
	  public int id;		//地图ID
	  /// <summary>
	  /// propList and propRate are separate lists, so nothing here ensures they have equal length.
	  /// </summary>
	  public IList<int> propList;		//地图拥有的道具
	  public IList<int> propRate;		//每种道具概率
	  /// <summary>
	  /// An int cap on how many props exist on the map at once.
	  /// </summary>
	  public int propCount;		//地图同时存在的道具数量
	  public int propTime;		//第一个道具刷出时间
	  /// <summary>
	  /// There are three special point sets, numbered 1 to 3, each with its own point, list, rate
	  /// and time fields.
	  /// </summary>
	  public IList<int> specialPoint1;		//地图特殊点1
	  public IList<int> specialList1;		//地图特殊道具1
	  public IList<int> specialRate1;		//地图特殊概率1
	  public int specialTime1;		//特殊点道具刷新时间1
	  public IList<int> specialPoint2;		//地图特殊点2
	  public IList<int> specialList2;		//地图特殊道具2
	  public IList<int> specialRate2;		//地图特殊概率2
	  public int specialTime2;		//特殊点道具刷新时间2
	  public IList<int> specialPoint3;		//地图特殊点3
	  public IList<int> specialList3;		//地图特殊道具3
	  public IList<int> specialRate3;		//地图特殊概率3
	  public int specialTime3;		//特殊点道具刷新时间3
	 
	}
	
}
