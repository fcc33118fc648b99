/*
 * Harrow records carry hp, score, movement speeds and buff values, with gunGain as an int list,
 * and HarrowMgr lists the records.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Harrow
	{
		public int id;
		public string resource;
		public int hp;
		public int state;
		public int audio;
		public int effect;
		public int score;
		public int lifeTime;
		/// <summary>
		/// inSpeed and outSpeed are floats, while swaySpeed is an int.
		/// </summary>
		public float inSpeed;
		public float outSpeed;
		public int swaySpeed;
		public int swayScope;
		public int hpBuff;
		public int ammoBuff;
		public int timeBuff;
		public IList<int> gunGain;
	}
	
	[Serializable]
	public class HarrowMgr
	{
		public IList<Harrow> Harrow;
	}
}
