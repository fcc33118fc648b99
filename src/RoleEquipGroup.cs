/*
 * Draws one loadout's eight equipment slots, each into its own EquipCell. Render reads each slot's
 * item id from the equip map by a fixed slot code: 11 main, 12 vice, 50 dagger, 41 grenade, 42
 * flash, 31 head, 32 body, 33 shoe. RenderEquip starts each cell's render coroutine on this
 * object. As a result, all eight icons load at the same time rather than one after another.
 */
using System.Collections.Generic;
using com.syvanex.equip;
using UnityEngine;

public class RoleEquipGroup : MonoBehaviour
{
    public EquipCell main;
    public EquipCell vice;
    public EquipCell dagger;
    public EquipCell grenade;
    public EquipCell flash;
    public EquipCell head;
    public EquipCell body;
    public EquipCell shoe;

    public void Render(Equip equip,Dictionary<int, int> partCounts, AssetLoader loader)
    {
        Dictionary<int, int> equips = equip.equipmap;
        // Only the main and vice slots are given the part count table. The other slots get a count
        // of 0.
        RenderEquip(loader, main, equips, 11, partCounts);
        RenderEquip(loader, vice, equips, 12, partCounts);
        RenderEquip(loader, dagger, equips, 50);
        RenderEquip(loader, grenade, equips, 41);
        RenderEquip(loader, flash, equips, 42);
        RenderEquip(loader, head, equips, 31);
        RenderEquip(loader, body, equips, 32);
        RenderEquip(loader, shoe, equips, 33);
    }

    private void RenderEquip(AssetLoader loader,EquipCell cell, Dictionary<int, int> equips, int pos, Dictionary<int, int> partCounts = null)
    {
        // A slot missing from the map leaves itemid at 0. EquipCell then clears itself if no item
        // has that id.
        int itemid = 0;
        equips.TryGetValue(pos, out itemid);

        int partCount = 0;
        if (partCounts != null)
        {
            partCounts.TryGetValue(itemid, out partCount);
        }

        StartCoroutine(cell.RenderTask(itemid, partCount, loader));
    }
}
