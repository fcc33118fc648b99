using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One hide-and-seek weapon group row.
	/// </summary>
	[Serializable] 
		public class SeekWeaponGroup				//捉迷藏组合武器表
	{
	  public int id;		//组合武器ID
	  public string name;		//名称
	  public string info;		//内容
	  /// <summary>
	  /// Three separate price fields, one per currency.
	  /// </summary>
	  public int goldPrice;		//消耗奖励
	  public int honorPrice;		//消耗奖励
	  public int diamondPrice;		//消耗奖励
	  /// <summary>
	  /// A list that may be null.
	  /// </summary>
	  public IList<int> monthCard;		//spread type/count(if-else)
	  /// <summary>
	  /// weaponId1 to weaponId4 are fixed fields, so a fifth weapon needs a new field.
	  /// </summary>
	  public int weaponId1;		//Weapon
	  public int weaponId2;		//Weapon
	  public int weaponId3;		//Weapon
	  public int weaponId4;		//Weapon
	  public string tex;		//预览物件
	 
	}
	
}
