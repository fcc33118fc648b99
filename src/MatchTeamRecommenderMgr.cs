/*
 * List component bound to MatchTeamRecommenderData; all behaviour comes from ListComponent.
 */
using UnityEngine;

public class MatchTeamRecommenderMgr : ListComponent<MatchTeamRecommenderData>
{
}
