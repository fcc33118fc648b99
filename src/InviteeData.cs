/// <summary>
/// Row data of DORSALIOInviteeMgr.
/// </summary>
public class InviteeData
{
}
