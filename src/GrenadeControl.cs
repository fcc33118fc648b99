/*
 * Toolbar buttons switching the depot to group 3, with second value 0, 42 or 41.
 */
using UnityEngine;

public class GrenadeControl : IToolbar {
    
    public void onAll()
    {
        CurrentDepot.ChangeWeaponGroup(3, 0);
    }
    
    public void onFlash()
    {
        CurrentDepot.ChangeWeaponGroup(3, 42);
    }

    public void onGrenade()
    {
        CurrentDepot.ChangeWeaponGroup(3, 41);
    }
}
