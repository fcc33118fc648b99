using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One in-game tip row.
	/// </summary>
	[Serializable] 
		public class Tip				//游戏过程中提示表
	{
	  public int id;		//序号
	  public int type;		//类别
	  public string tip;		//语音
	 
	}
	
}
