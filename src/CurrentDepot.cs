/*
 * Holds the depot's shared item list, filtered and sorted, together with the group and position it
 * was built for. Each entry point clears filteredItems and refills it from
 * DepotManager.GetGroupItems through Filter or FilterByExcept, then sorts it with ItemComparer.
 * ChangeWeaponGroup and ChangeWeaponSubType then raise onWeaponTabChanged so that listeners can
 * redraw. InitializeWeaponGroup and InitSubjoinGroup also set currpos, but they raise no event.
 */
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.data;

public static class CurrentDepot
{
    public const int WEAPON_GROUP = GameData.EQUIP_GROUP_WEAPON;
    public const int ARMOR_GROUP = GameData.EQUIP_GROUP_ARMOR;
    public const int GRENADE_GROUP = GameData.EQUIP_GROUP_GRENADE;
    public const int AMMO_GROUP = GameData.EQUIP_GROUP_AMMO;

    public static int group;

    public static int currpos;

    public static readonly List<Item> filteredItems = new List<Item>();

    public static void InitializeWeaponGroup(int tab, int position)
    {
        group = tab;
        currpos = position;

        filteredItems.Clear();
        Filter(tab, position);
    }

    public static event System.Action onWeaponTabChanged;
    public static void ChangeWeaponGroup(int tab, int position = 0)
    {
        group = tab;

        filteredItems.Clear();
        // Group 4 merges two sources: first the group 4 items whose subType is not 28, then all of
        // group 3 for the same position. The later Filter call sorts the whole combined list.
        if (tab == 4)
        {
            FilterByExcept(tab, position, 28);
            Filter(3, position);
        }
        else
        {
            Filter(tab, position);
        }

        if (onWeaponTabChanged != null)
        {
            onWeaponTabChanged();
        }
    }

    public static void ChangeWeaponSubType(int tab, int subType)
    {
        group = tab;
		
        filteredItems.Clear();
        Filter(tab, 0, subType);

        if (onWeaponTabChanged != null)
        {
            onWeaponTabChanged();
        }
    }

    private static void Filter(int tab, int position = 0, int subType = 0)
    {
        BetterList<Item> items = DepotManager.GetGroupItems(tab);
        // A null group adds nothing and skips the sort.
        if (items == null)
            return;

        // Position takes precedence over subType: when both are nonzero, only equipPos is checked.
        // When both are 0, every item is copied in buffer order.
        if (position == 0 && subType == 0)
        {
            for (int i = 0, imax = items.size; i < imax; ++i)
                filteredItems.Add(items.buffer[i]);
        }
        else if (position != 0)
        {
            foreach (Item item in items)
            {
                if (item.equipPos == position)
                {
                    filteredItems.Add(item);
                }
            }
        }
        else if (subType != 0)
        {
            foreach (Item item in items)
            {
                if (item.subType == subType)
                {
                    filteredItems.Add(item);
                }
            }
        }

        filteredItems.Sort(itemComparer);
    }

    private static void FilterByExcept(int tab, int position, int subType)
    {
        BetterList<Item> items = DepotManager.GetGroupItems(tab);
        if (items == null)
            return;

        if (position == 0)
        {
            foreach (Item item in items)
            {
                if (item.subType != subType)
                {
                    filteredItems.Add(item);
                }
            }
        }
        else
        {
            foreach (Item item in items)
            {
                if (item.equipPos == position && item.subType != subType)
                {
                    filteredItems.Add(item);
                }
            }
        }

        filteredItems.Sort(itemComparer);
    }

    /// <summary>
    /// Keeps only the items whose slot Judger.IsSubjoin accepts; a null group list leaves the
    /// list empty.
    /// </summary>
    public static void InitSubjoinGroup(int tab)
    {
        group = tab;
        currpos = 101;

        BetterList<Item> items = DepotManager.GetGroupItems(tab);
        filteredItems.Clear();
        if (items == null)
            return;
        foreach (Item item in items)
        {
            if (Judger.IsSubjoin(item.equipPos))
            {
                filteredItems.Add(item);
            }
        }
        filteredItems.Sort(itemComparer);
    }

    class ItemComparer : IComparer<Item>
    {
        /// <summary>
        /// Orders by family descending, then by star descending, then by id ascending. For example,
        /// with equal family and star and ids 5 and 9, the result is -4, so id 5 comes first.
        /// </summary>
        public int Compare(Item x, Item y)
        {
            int diff = x.family - y.family;
            if (diff != 0)
            {
                return -diff;
            }

            diff = x.star - y.star;
            if (diff != 0)
            {
                return -diff;
            }

            return x.id - y.id;
        }
    }

    /// <summary>
    /// One shared comparer instance serves every sort; it holds no state.
    /// </summary>
    private static IComparer<Item> itemComparer = new ItemComparer();
}
