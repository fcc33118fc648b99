/*
 * Binds the generic list component to LineItemData for LineWindow's list.
 */
using UnityEngine;
using com.syvanex;

public class LineListMgr : ListComponent<LineItemData>
{
}
