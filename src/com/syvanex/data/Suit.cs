/*
 * Serializable row joining one id to a list of effect ids and a list of item ids.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
		public class Suit				//归队套装
	{
	  public int id;		//ID
	  public IList<int> effectId;		//效果ID列表
	  public IList<int> itemId;		//指定worldItem列表
	 
	}
	
}
