/*
 * Maps toolbar buttons to depot filters: all and grenade switch weapon group 4 or 3 with second
 * value 0, and the others select subtypes 23, 24, 27, 26 or 99 of group 4.
 */
using UnityEngine;

public class GoodControl : IToolbar {

    public void onAll()
    {
        CurrentDepot.ChangeWeaponGroup(4, 0);
    }

    public void onGrenade()
    {
        CurrentDepot.ChangeWeaponGroup(3, 0);
    }
    
    public void onAmmo()
    {
        CurrentDepot.ChangeWeaponSubType(4, 23);
    }

    public void onSubjoin()
    {
        CurrentDepot.ChangeWeaponSubType(4, 24);
    }

    public void onPiece()
    {
        CurrentDepot.ChangeWeaponSubType(4, 27);
    }

    public void onClip()
    {
        CurrentDepot.ChangeWeaponSubType(4, 26);
    }
    
    public void onExtra()
    {
        CurrentDepot.ChangeWeaponSubType(4, 99);
    }
}
