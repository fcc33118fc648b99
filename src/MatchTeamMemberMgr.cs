/*
 * List component bound to MatchTeamMemberData; all behaviour comes from ListComponent.
 */
using UnityEngine;

public class MatchTeamMemberMgr : ListComponent<MatchTeamMemberData>
{
}
