/// <summary>
/// The role a whisper goes to, taken from one of its chat lines.
/// </summary>
public class TalkPartner
{
    public int roleid;

    public static TalkPartner From(TalkMessage msg)
    {
        return new TalkPartner()
            {
                roleid = msg.roleid
            };
    }
}
