namespace com.syvanex.data {
	using System;
	
	/// <summary>
	/// 出生位置
	/// </summary>
	[Serializable]
	public class Loc {
		public Vec3 pos;
		public Vec4 rot;
	}
}
