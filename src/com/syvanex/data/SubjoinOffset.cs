using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One subjoin offset row.
	/// </summary>
	[Serializable] 
		public class SubjoinOffset				//附加在偏移表
	{
	  public int id;		//ID
	  public int actorid;		//actorId
	  /// <summary>
	  /// position, rotation and scale are float lists that may be null.
	  /// </summary>
	  public IList<float> position;		//相对坐标
	  public IList<float> rotation;		//相对旋转
	  public IList<float> scale;		//比例
	  public int suffix;		//枪型尾缀
	 
	}
	
}
