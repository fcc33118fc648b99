/*
 * Online behaviour that turns a warrior's actions into room-server messages, but only for warriors
 * that DataPool marks as robots; for any other warrior these methods send nothing. Positions,
 * speeds and directions are converted to beans before sending. Action also runs the base logic for
 * every warrior. EnableComponents resets posSyncherClient and locomotion whenever it enables them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.syvanex.gclient;

public class TPSOnlineBehaviour : TPSBehaviour
{

    public override void ShootPrepare(int weaponid)
    {

        if (client.DataPool.IsRobot(warrior.roleid))
        {
            // Only the weapon id is sent at this stage, before any shot.
            RoomServer.Instance.Send(new ShootPrepare(warrior.roleid, weaponid));
        }
    }


    public override void Shoot(Vector3 from, Vector3 dir, List<TargetHit> targets, int specialAtkType = 0)
    {
        if (client.DataPool.IsRobot(warrior.roleid))
        {
			// The direction goes through toDirBean rather than toBean, and the single shot is
			// wrapped in one ShootHit sent with the attack type.
			RoomServer.Instance.Send(new CsShoot(warrior.roleid, new ShootHit(BeanConverter.toBean(from), BeanConverter.toDirBean(dir), targets), specialAtkType));
        }
    }

    public override void MultiShoot(List<ShootHit> shoots)
    {
        if (client.DataPool.IsRobot(warrior.roleid))
        {
			RoomServer.Instance.Send(new CsMultiShoot(warrior.roleid, shoots));
        }
    }

    public override void ChangeWeapon(int roleid, int weaponpos)
    {
        if (client.DataPool.IsRobot(warrior.roleid))
        {
			// The robot check uses warrior.roleid, while the message carries the roleid argument;
			// -1 fills the last field.
			RoomServer.Instance.Send(new WeaponChange(roleid, weaponpos, -1));
        }
    }

    public override void ThrowGrenade(Vector3 from, Vector3 speed, int grenadeid)
    {
        if (client.DataPool.IsRobot(warrior.roleid))
        {
            RoomServer.Instance.Send(new CsGrenadeThrow(warrior.roleid, BeanConverter.toBean(from), BeanConverter.toBean(speed), grenadeid));

        }
    }

    public override void ExplodeGrenade(Vector3 from, int grenadeid,int serial)
    {
        if (client.DataPool.IsRobot(warrior.roleid))
        {
            // The serial is forwarded unchanged with the grenade id and explosion point.
            RoomServer.Instance.Send(new CsGrenadeExplode(warrior.roleid, BeanConverter.toBean(from), grenadeid,serial));
        }
    }

    public override void FillBullet()
    {
        if (client.DataPool.IsRobot(warrior.roleid))
        {
            RoomServer.Instance.Send(new CsFillBullet(warrior.roleid));
        }
    }

    public override void FillBulletStop(int times)
    {
        if (client.DataPool.IsRobot(warrior.roleid))
        {
            // The times count is passed through as given.
            RoomServer.Instance.Send(new CsFillBulletStop(warrior.roleid,times));
        }
    }

    public override void Action(int action)
    {
        if (client.DataPool.IsRobot(warrior.roleid))
        {
            RoomServer.Instance.Send(new CsAction(warrior.roleid, action));
        }
        // base.Action runs for every warrior, robot or not, after any send.
        base.Action(action);
    }

    public override void Jump(Vector3 from, Vector3 speed)
    {
        if (client.DataPool.IsRobot(warrior.roleid))
        {
            // Only the starting point and the initial speed are sent.
            RoomServer.Instance.Send(new CsJump(warrior.roleid,BeanConverter.toBean(from),BeanConverter.toBean(speed)));
        }
    }

    public override void EnableComponents(bool enable)
    {
        warrior.enabled = enable;
        // posSyncherClient is switched without the presence checks used for locomation and lod, so
        // it must exist.
        posSyncherClient.enabled = enable;
        if (enable)
        {
            posSyncherClient.Reset();
        }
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
