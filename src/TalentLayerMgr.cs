/*
 * List component specialised to render TalentLayerData rows; adds no members.
 */
using UnityEngine;

public class TalentLayerMgr : ListComponent<TalentLayerData>
{
}
