/*
 * List component for IntWraper items, adding nothing to ListComponent.
 */
using UnityEngine;

public class TaskListMgr : ListComponent<IntWraper> {
}
