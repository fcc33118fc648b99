namespace com.syvanex.data {
	/// <summary>
	/// Movement state of a warrior (Consts.Convert).
	/// </summary>
	public enum EAction {
		Idle,
		Walk,
		Run,
	}
}
