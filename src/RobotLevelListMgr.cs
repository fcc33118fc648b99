/*
 * Binds the generic list component to robot level entries without adding behaviour.
 */
using UnityEngine;

public class RobotLevelListMgr:ListComponent<RobotLevelListData>
{


}
