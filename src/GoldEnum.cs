/// <summary>
/// Sides in the gold mode; side 2 is the hidden side.
/// </summary>
public enum GoldEnum
{
    GoldHunter = 1,
}
