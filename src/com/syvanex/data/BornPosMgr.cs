namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class BornPos {
		public int id;
		/// <summary>
		/// 警察出生位置
		/// </summary>
		public IList<Loc> police;
		/// <summary>
		/// 恐怖组织出生位置
		/// </summary>
		public IList<Loc> terrist;
		/// <summary>
		/// 乱斗出生位置
		/// </summary>
		public IList<Loc> mixed;
		/// <summary>
		/// 勘探者出生位置
		/// </summary>
		public IList<Loc> explore;
		/// <summary>
		/// 补给兵出生位置
		/// </summary>
		public IList<Loc> supply;
		/// <summary>
		/// 生化兵出生位置
		/// </summary>
		public IList<Loc> biochemical;
		/// <summary>
		/// 丧尸出生位置
		/// </summary>
		public IList<Loc> zombie;
		/// <summary>
		/// 病毒出生位置
		/// </summary>
		public IList<Loc> virus;
		/// <summary>
		/// 道具出生位置
		/// </summary>
		public IList<Loc> prop;
	}
	
	[Serializable]
	public class BornPosMgr {
		public IList<BornPos> BornPos;
	}
}
