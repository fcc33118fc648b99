namespace com.syvanex.data {
	using System;
	
	/// <summary>
	/// Serializable so it can be stored inside other Serializable types such as Loc.
	/// </summary>
	[Serializable]
	public class Vec3 {
		public float x;
		public float y;
		public float z;
	}
}
