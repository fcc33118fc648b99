/*
 * Generic list component bound to scoreboard rows, adding no members of its own.
 */
using com.syvanex;
using com.syvanex.fight;
using com.syvanex.user;
using UnityEngine;

public class BattleRecordListMgr : ListComponent<BattleRecordItemData>
{
}
