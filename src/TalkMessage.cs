/// <summary>
/// One chat line as the chat windows show it, sent or received.
/// </summary>
public class TalkMessage
{
    public TalkChannel channel;

    /// <summary>
    /// Sender of the line.
    /// </summary>
    public int roleid;
    public string rolename;
    public int vip;
    public int monthcard;
    public int icon;
    public int rank;
    public int clanRank;

    public string content;

    /// <summary>
    /// Receiver of a friend or whisper line this player sent; 0 elsewhere.
    /// </summary>
    public int goalid;

    /// <summary>
    /// ChatType.System (0) for plain lines, 1 for speaker (laba) lines, which show the speaker
    /// sprite.
    /// </summary>
    public int type;

    public bool readed;
}
