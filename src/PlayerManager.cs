/// <summary>
/// Sides: 1 alliance, 2 rebels, 4 every player alone.
/// </summary>
public static class PlayerManager
{
    public const int SIDE_BLUE = 1;
    public const int SIDE_RED = 2;
    public const int SIDE_BISH = 4;
}
