/*
 * Declares effect rows, each with an effect type id, an upgradeVipLevel and a buy limit, and their
 * list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Effect {
		public int id;
		public int effectTypeId;
		public int upgradeVipLevel;
		public int buyLimit;
	}
	
	[Serializable]
	public class EffectMgr {
		public IList<Effect> Effect;
	}
}
