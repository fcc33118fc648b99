/*
 * Serializable GameGuide records, each made of several text fields and three audio ints, are
 * listed by GameGuideMgr.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.syvanex.data
{
	[Serializable]
	public class GameGuide
	{
		public int id;
		public string content;
		public int next;
		public string title;
		public string tip;
		public string pic;
		/// <summary>
		/// These are three separate audio fields rather than a list, so the count is fixed at
		/// three.
		/// </summary>
		public int audio0;
		public int audio1;
		public int audio2;
		public string indicator;
        public string effect;
        public string rewardText;
	}
	
	[Serializable]
	public class GameGuideMgr
	{
		public IList<GameGuide> GameGuide;
	}
}
