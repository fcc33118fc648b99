/*
 * List of FriendStatus entries used by GuildInvitation; all behaviour comes from ListComponent.
 */
using com.syvanex.user;

public class GuildInvitationListMgr : ListComponent<FriendStatus>
{
}
