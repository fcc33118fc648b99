namespace com.syvanex.data.kind {
	/// <summary>
	/// Values of Prop.type.
	/// </summary>
	public enum PropEffectType {
		NoPickBack,
	}
}
