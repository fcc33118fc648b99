/*
 * Maps weapon toolbar buttons to depot filters on group 1: all, minor and main switch the group
 * with second value 0, 12 or 11, and the others pick subtypes: melee 10, pistol 11, shotgun 12,
 * submachine gun 13, rifle 14, machine gun 15 and sniper 16.
 */
using UnityEngine;

public class WeaponControl : IToolbar
{
    public void onAll()
    {
        CurrentDepot.ChangeWeaponGroup(1, 0);
    }

    public void onMinor()
    {
        CurrentDepot.ChangeWeaponGroup(1, 12);
    }

    public void onMain()
    {
        CurrentDepot.ChangeWeaponGroup(1, 11);
    }

    public void onMachineGun()
    {
        CurrentDepot.ChangeWeaponSubType(1, 15);
    }

    public void onPistol()
    {
        CurrentDepot.ChangeWeaponSubType(1, 11);
    }

    public void onRifle()
    {
        CurrentDepot.ChangeWeaponSubType(1, 14);
    }
    
    public void onShotGun()
    {
        CurrentDepot.ChangeWeaponSubType(1, 12);
    }
    
    public void onSniper()
    {
        CurrentDepot.ChangeWeaponSubType(1, 16);
    }
    
    public void onSubMachineGun()
    {
        CurrentDepot.ChangeWeaponSubType(1, 13);
    }

    public void onMelee()
    {
        CurrentDepot.ChangeWeaponSubType(1, 10);
    }
}
