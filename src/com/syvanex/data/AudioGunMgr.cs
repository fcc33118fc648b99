/*
 * Declares per-gun sound rows and their list; each sound event repeats a Source, Delay and Volume
 * group of fields.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class AudioGun {
		public int id;
		// 声音资源名
		public string fireSource;
		// 声音延迟播放时间
		public int fireDelay;
		// 声音播放的音量
		public float fireVolume;
		/// <summary>
		/// In the groups after fire, Volume is always int, unlike the float fireVolume, and Delay
		/// is float for take, clipOut, clipIn, fireFeed, clipFeed and clipSlap but int for empty
		/// and fireSlap.
		/// </summary>
		public string takeSource;
		public float takeDelay;
		public int takeVolume;
		public string emptySource;
		public int emptyDelay;
		public int emptyVolume;
		public string clipOutSource;
		public float clipOutDelay;
		public int clipOutVolume;
		public string clipInSource;
		public float clipInDelay;
		public int clipInVolume;
		public string fireFeedSource;
		public float fireFeedDelay;
		public int fireFeedVolume;
		public string fireSlapSource;
		public int fireSlapDelay;
		public int fireSlapVolume;
		public string clipFeedSource;
		public float clipFeedDelay;
		public int clipFeedVolume;
		public string clipSlapSource;
		public float clipSlapDelay;
		public int clipSlapVolume;
	}
	
	[Serializable]
	public class AudioGunMgr {
		public IList<AudioGun> AudioGun;
	}
}
