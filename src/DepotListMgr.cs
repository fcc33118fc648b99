/*
 * Refreshes the list rows whose data id matches the id of a given dynamic item by calling
 * Invalidate on each. Only the first matching row for each item is invalidated.
 */
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.item;
public class DepotListMgr : ListComponent<com.syvanex.data.Item>
{
    public void Change(LinkedList<com.syvanex.item.Item> items)
    {
        foreach (com.syvanex.item.Item dynamicItem in items)
        {
            foreach(BaseListItem<com.syvanex.data.Item> listItem in renderedItems)
            {
                if (listItem.data.id == dynamicItem.id)
                {
                    (listItem as DepotListItem).Invalidate();
                    break;
                }
            }
        }
    }
}
