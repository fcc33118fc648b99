using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One price row with three currency amounts. Unused currencies read as 0.
	/// </summary>
	[Serializable] 
		public class Price				//价格表
	{
	  public int id;		//ID
	  public string note;		//备注
	  public int gold;		//金币
	  public int bloodGem;		//血钻
	  public int gem;		//宝石
	 
	}
	
}
