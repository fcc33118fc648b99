/*
 * Declares emotion rows that name an altlas and a spriteName string, and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Emotion {
		public int id;
		public string altlas;
		public string spriteName;
	}
	
	[Serializable]
	public class EmotionMgr {
		public IList<Emotion> Emotion;
	}
}
