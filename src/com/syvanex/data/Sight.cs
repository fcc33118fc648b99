using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One sight row with zoom settings.
	/// </summary>
	[Serializable] 
		public class Sight				//瞄具
	{
	  public int id;		//ID
	  public int type;		//类型
	  public float zoomTime;		//瞄准期限
	  public float zoom;		//摄像机zoom
	  public float openingZoom;		//开始zoom
	  public float zoomDuration;		//zoom时间
	  /// <summary>
	  /// An int value, while the zoom fields are floats.
	  /// </summary>
	  public int fireSpeedDown;		//射速下降
	 
	}
	
}
