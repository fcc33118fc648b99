/*
 * Offline first-person behaviour that sends shooting, weapon changes, grenades, reloading and
 * falls straight to local command handlers rather than a server. Shots go to RangeCommander when
 * the offline mode is range mode, and to Commander otherwise. Grenade explosion and fall are run
 * through coroutines that wait one frame before issuing the command.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using client;
using com.syvanex.gclient;

public class FPSOfflineBehaviour : FPSBehaviour
{
    public override void Shoot(Vector3 from, Vector3 dir, List<TargetHit> targets, int atktype = 0)
    {
        if (Status.mode == OfflineEvents.RangeMode)
        {
            // In range mode atktype is not passed on; only the Commander branch forwards it.
            RangeCommander.Shoot(this.warrior.roleid, from, dir, targets);
        }
        else
        {
            Commander.Shoot(this.warrior.roleid, from, dir, targets, atktype);
        }
    }

    public override void MultiShoot(List<ShootHit> hits)
    {
        if (Status.mode == OfflineEvents.RangeMode)
        {
            RangeCommander.MultiShoot(warrior.roleid, hits);
        }
        else
        {
            Commander.MultiShoot(warrior.roleid, hits);
        }
    }
	
	public override void ChangeWeapon(int roleid, int weaponpos)
	{
		// The ammo count for the target slot comes from the player's data. If no data exists for
		// roleid, the weapon change is not issued at all.
		client.data.PlayerData player = DataPool.GetPlayerData(roleid);
		if (player != null)
		{
			int ammo = player.GetAmmoNum(weaponpos);
			Commander.ChangeWeapon(roleid, weaponpos, ammo);
		}
	}
	
    public override void ThrowGrenade(Vector3 from, Vector3 speed, int grenadeid)
	{
        Commander.ThrowGrenade(warrior.roleid, from, speed, grenadeid);
    }
	
	public override void ExplodeGrenade(Vector3 from, int grenadeid, int serial)
	{
        StartCoroutine(this.GrenadeExplodeTask(from, grenadeid, serial));
	}

    public override void FillBullet()
    {
		Commander.FillBullet(warrior.roleid);
    }
	
	public override void FillBulletStop(int times)
	{
		Commander.FillBulletStop(warrior.roleid, times);
	}

    public override void Fall(float velocityY)
    {
        StartCoroutine(this.FallTask(warrior.roleid, velocityY));
    }
	
	
    /// <summary>
    /// yield return 0 delays the command by one frame. warrior.roleid is read after that wait here,
    /// whereas FallTask receives roleid at the moment the coroutine starts.
    /// </summary>
    private IEnumerator GrenadeExplodeTask(Vector3 from, int grenadeid, int serial)
    {
        yield return 0;
        Commander.ExplodeGrenade(warrior.roleid, from, grenadeid, serial);
    }

    private IEnumerator FallTask(int roleid, float velocityY)
	{
        yield return 0;
        Commander.Fall(roleid, velocityY);
     }
}
