/// <summary>
/// The role a whisper goes to, taken from one of its chat lines.
/// </summary>
public class TalkPartner
{
    public int roleid;
    public string rolename;
    public int vip;
    public int monthcard;
    public int icon;
    public int rank;

    public static TalkPartner From(TalkMessage msg)
    {
        return new TalkPartner()
            {
                roleid = msg.roleid,
                rolename = msg.rolename,
                vip = msg.vip,
                monthcard = msg.monthcard,
                icon = msg.icon,
                rank = msg.rank
            };
    }
}
