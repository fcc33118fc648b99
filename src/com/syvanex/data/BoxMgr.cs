/*
 * Declares box rows and their list; every field is public and nothing checks its range.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Box {
		public int id;
		public string resource;
		public int hp;
		public int state;
		public int audio;
		public int effect;
		public int score;
		// 生命周期
		public int lifeTime;
		// 进入速度
		public int inSpeed;
		// 离开速度
		public int outSpeed;
		// 方向转变间隔
		public int dirChangeGap;
		public int explodeScope;
		public int flareTime;
		public int hpBuff;
		public int ammoBuff;
		public int timeBuff;
		/// <summary>
		/// gunGain is the only list field in a box row and stays null unless something assigns it.
		/// </summary>
		public IList<int> gunGain;
	}
	
	[Serializable]
	public class BoxMgr {
		public IList<Box> Box;
	}
}
