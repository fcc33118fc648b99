using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One part row.
	/// </summary>
	[Serializable] 
		public class Part				//零件
	{
	  public int id;		//ID
	  public string name;		//零件名:武器名
	  public int modelType;		//重要武器类型
	  public int version;		//武器版本
	  public int price;		//零件打包价格
	  /// <summary>
	  /// parts and outPutParts are separate counts, so one package can consume and produce
	  /// different amounts.
	  /// </summary>
	  public int parts;		//打包消耗零件数
	  public int outPutParts;		//零件打包产出数
	  /// <summary>
	  /// Zero is also what an unset value reads as.
	  /// </summary>
	  public int maxHolding;		//最大持有数量
	  public int type;		//类型
	  public int pieceId;		//分解零件ID
	  public int evolution;		//进化需求
	 
	}
	
}
