/*
 * List component for MatchRankItemData rows; all of its behaviour comes from ListComponent.
 */
using UnityEngine;

public class MatchRankMgr : ListComponent<MatchRankItemData>
{
}
