/*
 * Toolbar handlers for the armor tab: each one rebuilds the depot list for group 2, filtered by an
 * equipment position value, where 0 keeps every item.
 */
using UnityEngine;
using com.syvanex.data;
public class ArmorControl : IToolbar {

    public void onAll()
    {
        CurrentDepot.ChangeWeaponGroup(2, 0);
    }

    public void onArmor()
    {
        CurrentDepot.ChangeWeaponGroup(2, 32);
    }

    public void onBoot()
    {
        CurrentDepot.ChangeWeaponGroup(2, 33);
    }

    public void onEArmor()
    {
        CurrentDepot.ChangeWeaponGroup(2, 34);
    }

    public void onHemlet()
    {
        CurrentDepot.ChangeWeaponGroup(2, 31);
    }
}
