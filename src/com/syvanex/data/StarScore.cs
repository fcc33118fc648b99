using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One star score row, keyed by star rather than id.
	/// </summary>
	[Serializable] 
		public class StarScore				//升星积分
	{
	  public int star;		//星级数
	  public int itemScore;		//道具基础积分
	  public int starScore;		//升星后的积分
	 
	}
	
}
