using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One blast skill row.
	/// </summary>
	[Serializable] 
		public class SkillBlast				//技能blast
	{
	  public int Id;		//Id
	  public int blastid;		//爆炸ID
	  /// <summary>
	  /// An int flag.
	  /// </summary>
	  public int suicide;		//自杀
	 
	}
	
}
