using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One member limit row, holding an id, a limit value and a name.
	/// </summary>
	[Serializable] 
		public class MemberLimit				//limit member
	{
	  public int id;		//ID
	  public int limit;		//value
	  public string name;		//name
	 
	}
	
}
