/*
 * Serializable data record of audio settings for each id, with a manager class holding the list of
 * records.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class MapAudio
	{
		public int id;
		public IList<int> round;
		public int mainA;
		public int mainB;
		public int chorus;
		public int fadein;
		public int fadeout;
		public int fadeintime;
	}

	[Serializable]
	public class MapAudioMgr
	{
		public IList<MapAudio> MapAudio;
	}
}
