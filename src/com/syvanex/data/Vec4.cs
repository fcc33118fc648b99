namespace com.syvanex.data {
	using System;
	
	/// <summary>
	/// Four floats; Loc uses this for rotation next to a Vec3 position.
	/// </summary>
	[Serializable]
	public class Vec4 {
		public float x;
		public float y;
		public float z;
		public float w;
	}
}
