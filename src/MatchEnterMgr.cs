/*
 * List component for MatchEnterItemData rows; all of its behaviour comes from ListComponent.
 */
using UnityEngine;

public class MatchEnterMgr : ListComponent<MatchEnterItemData>
{
}
