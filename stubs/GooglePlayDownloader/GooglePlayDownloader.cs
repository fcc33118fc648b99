// Stand-in for Google's APK-expansion (OBB) downloader plug-in: not running on Android, so there is no expansion file to find or fetch.
public static class GooglePlayDownloader
{
    public static bool RunningOnAndroid() => false;
    public static string GetExpansionFilePath() => null;
    public static string GetMainOBBPath(string expansionFilePath) => null;
    public static void FetchOBB() { }
}
