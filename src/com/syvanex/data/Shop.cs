using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One shop row.
	/// </summary>
	[Serializable] 
		public class Shop				//商店
	{
	  public int id;		//ID
	  public int itemId;		//销售道具ID
	  public string description;		//描述
	  /// <summary>
	  /// hot is a bool here but an int in the recharge rows.
	  /// </summary>
	  public bool hot;		//热卖
	  public int pic;		//显示图片
	  public int order;		//排序
	  /// <summary>
	  /// Per-currency prices. Unused currencies read as 0.
	  /// </summary>
	  public int gold;		//金币价格
	  public int bloodGem;		//血钻价格
	  public int gem;		//钻石价格
	  public int renewal;		//续期价格
	  public int buyLimit;		//购买上限
	  public int unlockLevel;		//等级解锁
	  /// <summary>
	  /// A bool flag, defaulting to false.
	  /// </summary>
	  public bool vip;		//vip解锁
	  public int subCount;		//更新包数量
	  public int addTime;		//增加使用时间
	  public int effectId;		//修饰
	  public int discount;		//折扣
	  /// <summary>
	  /// An int rather than a bool.
	  /// </summary>
	  public int visible;		//可见
	 
	}
	
}
