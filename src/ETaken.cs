/// <summary>
/// Concept text ids.
/// </summary>
public static class ETaken
{
    public const int Game_Mode = 0;
}
