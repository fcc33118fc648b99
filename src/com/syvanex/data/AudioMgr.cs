/*
 * Declares general audio rows and their list; every field after source is a float, loop included.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Audio {
		public int id;
		public int type;
		public string source;
		public float delay;
		public float volume;
		public float loop;
		public float gap;
	}
	
	[Serializable]
	public class AudioMgr {
		public IList<Audio> Audio;
	}
}
