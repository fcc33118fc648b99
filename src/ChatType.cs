/// <summary>
/// Values of TalkMessage.type.
/// </summary>
public static class ChatType
{
    public const int System = 0;
}
