/*
 * Holds SyncLevel, the scene name that the loading screen loads next.
 */
namespace Commons
{
	public class GlobalLevel
	{
		public const int GreenMap = 1;
		public static string SyncLevel;
	}
}
