/*
 * List component bound to MatchSeasonItemData; all behaviour comes from ListComponent.
 */
using UnityEngine;

public class MatchSeasonMgr : ListComponent<MatchSeasonItemData>
{
}
