/*
 * Online first-person behaviour in which each override packs its arguments into a message and
 * sends it through RoomServer.Instance. Positions and velocities are converted with
 * BeanConverter.toBean, and shot directions with toDirBean. Apart from the fluke indicator shown
 * on a shot, nothing is applied locally here. Most messages carry the warrior's roleid;
 * ChangeWeapon uses the roleid argument instead.
 */
using System.Collections.Generic;
using UnityEngine;
using client;
using com.syvanex.gclient;

public class FPSOnlineBehaviour : FPSBehaviour
{
    public override void ShootPrepare(int weaponid)
    {
        RoomServer.Instance.Send(new ShootPrepare(this.warrior.roleid, weaponid));
    }

    public override void Shoot(Vector3 from, Vector3 dir, List<TargetHit> targets, int specialAtkType = 0)
    {
        // The indicator is shown when the shot reports at least one target, and hidden or not
        // shown when the list is empty.
        FlukeIndicator.Show(targets.Count > 0);
        // The origin and direction are bundled with the target list into a single ShootHit,
        // matching the structure MultiShoot sends as a list.
        RoomServer.Instance.Send(new CsShoot(this.warrior.roleid, new ShootHit(BeanConverter.toBean(from), BeanConverter.toDirBean(dir), targets), specialAtkType));
    }

    public override void MultiShoot(List<ShootHit> shoots)
    {
        RoomServer.Instance.Send(new CsMultiShoot(this.warrior.roleid, shoots));
    }
	
	public override void ChangeWeapon(int roleid, int weaponpos)
	{
		// The third argument is -1 here, whereas the offline path passes the slot's current ammo
		// count.
		RoomServer.Instance.Send( new WeaponChange(roleid, weaponpos, -1));
	}

    public override void BraceGrenade()
	{
        // The brace and sight messages carry no roleid, unlike the other messages sent from this
        // class.
        RoomServer.Instance.Send(new CsGrenadeBrace());
    }
	
    public override void ThrowGrenade(Vector3 from, Vector3 speed, int grenadeid)
	{
        RoomServer.Instance.Send(new CsGrenadeThrow(this.warrior.roleid, BeanConverter.toBean(from), BeanConverter.toBean(speed), grenadeid));
    }
	
	public override void ExplodeGrenade(Vector3 from, int grenadeid, int serial)
	{
		RoomServer.Instance.Send(new CsGrenadeExplode(this.warrior.roleid, BeanConverter.toBean(from), grenadeid, serial));
	}

    public override void FillBullet()
    {
		RoomServer.Instance.Send(new CsFillBullet(this.warrior.roleid));
    }
	
	public override void FillBulletStop(int times)
	{
		// The times value is forwarded unchanged, as it is offline.
		RoomServer.Instance.Send(new CsFillBulletStop(this.warrior.roleid, times));
	}

    public override void Action(int action)
    {
		RoomServer.Instance.Send(new CsAction(this.warrior.roleid, action));
    }

    public override void Jump(Vector3 from, Vector3 speed)
    {
        RoomServer.Instance.Send(new CsJump(this.warrior.roleid, BeanConverter.toBean(from), BeanConverter.toBean(speed)));
    }

    public override void Fall(float velocityY)
    {
        RoomServer.Instance.Send(new CsFall(this.warrior.roleid, velocityY));
    }
    

	public override void Skill(int skillid)
	{
		RoomServer.Instance.Send(new CsBioUseSkill(this.warrior.roleid, skillid));
	}

    public override void Sight(int type)
    {
        RoomServer.Instance.Send(new CsSight(type));
    }
    
}
