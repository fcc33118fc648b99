/// <summary>
/// Two values, QUIT then DISCONNECT, numbered 0 and 1 by default.
/// </summary>
public enum Reason
{
    QUIT,
    DISCONNECT,
}
