/// <summary>
/// Chat channels of the chat window. World is 0, the channel value CsBroadcastMessage sends for
/// world chat; None (-1) means the chat window is closed, as ChatContainer's "-1 means no channel".
/// </summary>
public enum TalkChannel
{
    None = -1,
    World = 0,
    Guild = 1,
    Friend = 2,
    Whisper = 3,
    Match = 4,
    Room = 5,
}
