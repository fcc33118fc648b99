/*
 * List of SocietyBriefInfo entries used by JoinGuildDialog; all behaviour comes from
 * ListComponent.
 */
using com.syvanex.society;


public class GuildListMgr : ListComponent<SocietyBriefInfo>
{
}
