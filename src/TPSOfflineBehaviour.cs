/*
 * Offline behaviour that hands each combat action for this warrior directly to Commander, usually
 * tagged with warrior.roleid, instead of sending messages to a server. EnableComponents switches
 * the nav agent, warrior, locomotion and LOD together.
 */
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.gclient;

public class TPSOfflineBehaviour : TPSBehaviour
{

    public override void Shoot(Vector3 from, Vector3 dir, List<TargetHit> targets, int atktype = 0)
    {
        Commander.Shoot(warrior.roleid, from, dir, targets, atktype);
    }

    public override void MultiShoot(List<ShootHit> hits)
    {
        Commander.MultiShoot(warrior.roleid, hits);
    }

    public override void ChangeWeapon(int roleid, int weaponpos)
    {
        // The ammo count comes from the PlayerData of the roleid argument, which must exist; that
        // roleid, not warrior.roleid, is passed on with the slot.
        int ammonum = client.DataPool.GetPlayerData(roleid).GetAmmoNum(weaponpos);
        Commander.ChangeWeapon(roleid, weaponpos, ammonum);
    }

    public override void ThrowGrenade(Vector3 from, Vector3 speed, int grenadeid)
    {
        Commander.ThrowGrenade(warrior.roleid, from, speed, grenadeid);
    }

    public override void ExplodeGrenade(Vector3 from, int grenadeid,int serial)
    {
        Commander.ExplodeGrenade(warrior.roleid, from, grenadeid,serial);
    }

    public override void FillBullet()
    {
        Commander.FillBullet(warrior.roleid);
    }

    public override void FillBulletStop(int times)
    {
        Commander.FillBulletStop(warrior.roleid, times);
    }

    public override void Skill(int skillid)
    {
        Commander.Skill(warrior.roleid, skillid);
    }

    public override void EnableComponents(bool enable)
    {
        if (navMeshAgent)
        {
            // A running agent is stopped even when enable is true, before its enabled flag is set;
            // if no agent exists, this step is skipped.
            if (navMeshAgent.enabled) navMeshAgent.Stop();
            navMeshAgent.enabled = enable;
        }
        warrior.enabled = enable;
        if (locomation)
        {
            if (enable)
            {
                locomation.enabled = true;
                locomation.Reset();
            }
            else
            {
                locomation.enabled = false;
            }
        }
        if (lod)
        {
            lod.enabled = enable;
        }
    }
}
