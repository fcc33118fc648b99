using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One medal row. Its int fields are 0 when the data leaves them out.
	/// </summary>
	[Serializable] 
		public class Medal				//Medal
	{
	  public int id;		//Medal Id
	  public string name;		//Medal Name
	  public int type;		//type
	  public string icon;		//icon
	  /// <summary>
	  /// Zero is what an unset value reads as, so it cannot tell "unset" apart from a real zero.
	  /// </summary>
	  public int maxGain;		//max gain times
	  public int showPos;		//show position
	  public int levelType;		//level type
	  public int weaponSubType;		//weapon sub type
	  public int comboKill;		//combo kill
	  public string info;		//info
	 
	}
	
}
