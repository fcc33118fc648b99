/*
 * Serializable Flash settings records are gathered in FlashMgr's single list.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Flash
	{
		public int id;
		public int flexibility;
		public int blastDelay;
		public int flashRange;
		/// <summary>
		/// This is the only float field in Flash, and every other setting is a whole number.
		/// </summary>
		public float flashReduce;
		public int blastSound;
		public int blastEffect;
		public int blindnessMax;
		public int blastBar;
	}
	
	[Serializable]
	public class FlashMgr
	{
		public IList<Flash> Flash;
	}
}
