/*
 * Declares bio skill rows and their list; five string fields follow id, then int values, with
 * rageSpeedPlus the only float among them.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class BioSkill {
		public int id;
		public string icon;
		public string name;
		public string info;
		public string uiEffect;
		public string modelEffect;
		public int audio;
		public int cd;
		public int duration;
		public int rageHpMinus;
		public float rageSpeedPlus;
		public int rageCrickMinus;
		public int steelHpRate;
		public int steelAcRate;
		public int steelCrickMinus;
		public int fogSpeedMinus;
		public int jumpSpeedRate;
		public int fogDetect;
		public int restrainRange;
	}
	
	[Serializable]
	public class BioSkillMgr {
		public IList<BioSkill> BioSkill;
	}
}
