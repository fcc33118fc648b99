/*
 * Declares the AI settings table: each AI row is a flat set of public int and float fields, and
 * AIMgr holds the rows in a list named after the row type.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class AI {
		public int level;
		public int visionRange;
		public int viewAngle;
		public int hearRange;
		public int dodgeFreq;
		public float dodgeTime;
		public float dodgeWave;
		public int reloadCover;
		public int reloadActive;
		public int idleTime;
		public int idleWave;
		public float seekFreq;
		public int fireFreq;
		public int turnSpeed;
		public int fireDodging;
		public int pursueTime;
	}
	
	[Serializable]
	public class AIMgr {
		public IList<AI> AI;
	}
}
