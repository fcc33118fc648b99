public static class Callboards
{
    /// <summary>
    /// A const is copied into callers at compile time, so changing it needs those callers rebuilt.
    /// </summary>
    public const int Common_None = 0;
}
