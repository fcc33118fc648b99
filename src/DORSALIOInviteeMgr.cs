/// <summary>
/// A list component for InviteeData items that adds no members of its own.
/// </summary>
public class DORSALIOInviteeMgr : ListComponent<InviteeData>
{

}
