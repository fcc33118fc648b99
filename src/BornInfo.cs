using client.data;

/// <summary>
/// One queued spawn of Level.Born.
/// </summary>
public class BornInfo
{
    public int roleid;
    public PlayerData data;
    public bool online;
    public bool fps;
    public bool fpdeed;
}
