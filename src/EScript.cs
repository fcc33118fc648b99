/// <summary>
/// Text ids.
/// </summary>
public static class EScript
{
    public const int HuntAlive = 0;
    public const int HidingAlive = 1;
}
