/*
 * Static helpers that combine gun and ammo records from GameData into firing stats, and sort a
 * raycast hit into a body band. Each stat is a gun base value plus an ammo bonus, and a missing
 * record counts as zero. getAimedPart measures the hit height down from the top of the struck
 * collider's bounds, using the three depth constants.
 */
using com.syvanex.data;
using UnityEngine;

public static class AimAssistor
{
    //可打击部位
    public const float H_Head = 0.16f;
    /// <summary>
    /// Along with H_Head, these are depths below the collider's top where each band ends; the
    /// else-if chain in getAimedPart only gives non-empty bands while H_Head &lt; H_Chest &lt;
    /// H_Belly.
    /// </summary>
    public const float H_Chest = 0.43f;
    public const float H_Belly = 0.70000005f;

    /// <summary>
    /// Each single-record getter returns 0 when the id is not found in GameData, so callers cannot
    /// tell a missing record from a zero stat.
    /// </summary>
    public static float getGunMaxRange(int id)
    {
        var gun = GameData.instance.GetGun(id);
        return gun != null ? gun.maximumRange : 0f;
    }

    public static float getGunEffectiveRange(int id)
    {
        var gun = GameData.instance.GetGun(id);
        return gun != null ? gun.effectiveRange : 0f;
    }

    public static int getGunPenetration(int id)
    {
        var gun = GameData.instance.GetGun(id);
        return gun != null ? gun.penetration : 0;
    }

    public static float getAmmoMaxRange(int id)
    {
        var ammo = GameData.instance.GetAmmo(id);
        return ammo != null ? ammo.maxRangePlus : 0f;
    }

    public static float getAmmoEffectiveRange(int id)
    {
        var ammo = GameData.instance.GetAmmo(id);
        return ammo != null ? ammo.effectiveRangePlus : 0f;
    }

    public static int getAmmoPenetration(int id)
    {
        var ammo = GameData.instance.GetAmmo(id);
        return ammo != null ? ammo.penetrationPlus : 0;
    }

    /// <summary>
    /// Combined getters add the gun and ammo parts; e.g. gun range 100 plus ammo bonus 20 gives
    /// 120, and an unknown ammo id gives just 100.
    /// </summary>
    public static float getMaxRange(int gunid, int ammoid)
    {
        return getGunMaxRange(gunid) + getAmmoMaxRange(ammoid);
    }

    public static float getEffectiveRange(int gunid, int ammoid)
    {
        return getGunEffectiveRange(gunid) + getAmmoEffectiveRange(ammoid);
    }

    public static int getPenetration(int gunid, int ammoid)
    {
        return getGunPenetration(gunid) + getAmmoPenetration(ammoid);
    }

    /// <summary>
    /// Either missing record adds nothing, so two unknown ids give 0.
    /// </summary>
    public static float getBasicDamage(int gunid, int ammoid)
    {
        float totalBasicDamege = 0;
        var gun = GameData.instance.GetGun(gunid);
        if (gun != null)
        {
            totalBasicDamege += gun.basicDamage;
        }
        var ammo = GameData.instance.GetAmmo(ammoid);
        if (ammo != null)
        {
            totalBasicDamege += ammo.basicDamagePlus;
        }
        return totalBasicDamege;
    }

    public static float getMinDamage(int gunid, int ammoid)
    {
        float totalMinDamege = 0;
        var gun = GameData.instance.GetGun(gunid);
        if (gun != null)
        {
            totalMinDamege += gun.minDamage;
        }
        var ammo = GameData.instance.GetAmmo(ammoid);
        if (ammo != null)
        {
            totalMinDamege += ammo.minDamagePlus;
        }
        return totalMinDamege;
    }

    /// <summary>
    /// Bands are measured down from the top of the collider bounds: with a top at 1.8, a hit at 1.7
    /// is head (1), 1.5 is chest (2), 1.2 is belly (3), and anything below about 1.1 is legs (4).
    /// Code 4 also catches any point outside the first three bands.
    /// </summary>
    public static int getAimedPart(RaycastHit hit)
    {
        float maxY = hit.collider.bounds.max.y;
        float curY = hit.point.y;
        if (curY <= maxY && curY >= (maxY - H_Head))
        {
            return 1;//头部
        }
        else if (curY < (maxY - H_Head) && curY >= (maxY - H_Chest))
        {
            return 2;//胸部
        }
        else if (curY < (maxY - H_Chest) && curY >= (maxY - H_Belly))
        {
            return 3;//腹部
        }
        else
        {
            return 4;//腿部
        }
    }
}
