using System;

namespace com.syvanex.data
{
	/// <summary>
	/// One SAPI row with coefficients and protection values.
	/// </summary>
	[Serializable] 
		public class SAPI				//SAPI
	{
	  public int id;		//id
	  public int sapiHp;		//SAPIhp
	  /// <summary>
	  /// Coefficients are ints, so any fractional value has to be scaled before it is stored.
	  /// </summary>
	  public int damageCoefficient;		//damageCoefficient
	  public int apCoefficient;		//ApCoefficient
	  public int damageProtection;		//damageProtection
	  public int apProtection;		//apProtection
	  public int sapiBar;		//SAPIBar
	 
	}
	
}
