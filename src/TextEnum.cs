/// <summary>
/// Text ids.
/// </summary>
public static class TextEnum
{
    public const int TALENT_LOCK = 0;
    public const int TALENT_CAN_UP = 1;
    public const int RESET = 2;
}
