public sealed class GlobalStatus {
	public static bool rewarding = false;
	
	/// <summary>
	/// Clears the rewarding flag.
	/// </summary>
	public static void Reset()
	{
		rewarding = false;
	}
}
