/*
 * Declares component rows of type Componet and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Componet {
		public int id;
		public int level;
		public int kind;
		public int type;
		public int score;
		public int price;
		public int addDMG;
		public int addAC;
		public int bombPlant;
		public int bombDefuse;
		/// <summary>
		/// flashDefense is the only float value in a row.
		/// </summary>
		public float flashDefense;
		public int grenadeAddDMG;
		public int grenadeDefense;
		public int addAccuracy;
		public int addRange;
		public int reduceWeight;
		public int heroDMG;
		public int bioDMG;
		public int bioAddHP;
		public int bioAddAmmo;
		public int pveAddHP;
		public int addGold;
		public int addHonor;
		public int addEXP;
		public string desc1;
		public int isShow;
		public string tip;
	}
	
	[Serializable]
	public class ComponetsMgr {
		/// <summary>
		/// This list field is named Componets, not Componet, so it does not share the row type's
		/// name as the other wrapper fields do.
		/// </summary>
		public IList<Componet> Componets;
	}
}
