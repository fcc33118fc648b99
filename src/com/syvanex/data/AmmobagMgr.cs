namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Ammobag {
		public int id;
		public int type;
		/// <summary>
		/// gunSubType is a list, so one bag can name several subtypes.
		/// </summary>
		public IList<int> gunSubType;
	}
	
	[Serializable]
	public class AmmobagMgr {
		public IList<Ammobag> Ammobag;
	}
}
