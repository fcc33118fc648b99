/*
 * Turns local player actions such as shooting, grenades, falls, weapon changes, pickups, quitting
 * and reliving into calls on the room server when online, or on the local client and offline fight
 * server otherwise. Shots and grenade blasts are resolved here. Damage per target is computed from
 * attack properties, hit-part coefficients and armor. The result is broadcast through
 * ClientManager, and then the same list is passed to Kill. Kill applies HP loss to the
 * VirtualServer records and handles kill bookkeeping such as combo, drain, first blood, kill
 * notices and respawn scheduling.
 */
using System.Collections.Generic;
using client;
using client.data;
using UnityEngine;
using com.syvanex.gclient;
using com.syvanex.data;
using com.syvanex.generial;
using com.syvanex.user;
using com.syvanex.fight;

/// <summary>
/// Packaging user's actions, and to provide a unified interface for application level, 
/// thus shielding the diversity of the underlying client implementation
/// </summary>
public static class Commander
{
    #region client

    /// <summary>
    /// Builds one ShootDamage from the shot origin and direction. It is broadcast to the other
    /// players before Kill applies it, so their shot notice arrives ahead of any kill notice. A
    /// null targets list still produces a broadcast with an empty target list.
    /// </summary>
    public static void Shoot(int shooterid, Vector3 from, Vector3 dir, List<TargetHit> targets, int atktype)
    {
        //ignore
        if (VirtualServer.InvalidPeriod) return;

        //Encapsulation data
        ShootDamage shoot = new ShootDamage();
        shoot.position = BeanConverter.toBean(from);
        shoot.dir = BeanConverter.toDirBean(dir);
        shoot.targets = new List<TargetDamage>();

        // Targets that are invincible, or that have no PlayerData, are silently dropped, so the
        // broadcast list can be shorter than the hits passed in.
        if (targets != null)
        {
            foreach (TargetHit target in targets)
            {
                //Remove the target is in an invincible period
                if (VirtualServer.AvoidDamaged(target.targetid)) continue;

                //Get the data goal
                var targetData = DataPool.GetPlayerData(target.targetid);
                if (targetData != null)
                {
                    var targetDamage = DamagerTarget(shooterid, targetData, target);
                    shoot.targets.Add(targetDamage);
                }
            }
        }

        //notice other people
        ClientManager.Shoot(shooterid, shoot, atktype);

        //kill
        Kill(shooterid, shoot.targets);
    }

    //HP.AC.add.subtract.First, try subtracting AC, if AC insufficient remainder then subtract HP
    //Because AC drop at different rates(plist), thus has to be here about the attenuation amount, in order to get the actual damage value
    private static TargetDamage DamagerTarget(int shooterid, PlayerData targetData, TargetHit target)
    {
        // Damage is split between armor (AC) and HP. The hit-part coefficient defaults to 1 when
        // no entry exists. Armor can only lower each coefficient, because the clamp keeps it
        // within 0 to the base value. When AC cannot absorb the whole AC share, the overflow
        // fraction is charged to HP at the full base rate. Example: damage 100, base 1,
        // hp_coefficient 0.5 and ac 40. acDamage 100 exceeds 40, so a = 0.4, acDamage becomes 40,
        // and hpDamage = 50*0.4 + 0.6*100 = 80.
        var atkProp = VirtualServer.GetAttackProperty(shooterid, target.sd);

        //Using the current attack properties(with the weapon)             
        var base_coef = GameData.instance.GetCoefficient(target.hitpart);
        float base_coefficient = base_coef != null ? base_coef.Coefficient : 1f;
        float ac_coefficient = base_coefficient;
        float hp_coefficient = base_coefficient;

        bool hasArmor = targetData.ac > 0;
        var armor = GetArmor(targetData, target.hitpart);
        // Armor modifiers apply only when the target still has AC and wears armor on the hit part.
        // Penetration adds to each coefficient, while AcChange and DamageChange subtract from it.
        if (armor != null && hasArmor)
        {
            ac_coefficient = Mathf.Clamp(ac_coefficient + armor.acCoefficient * atkProp.penetration - armor.AcChange, 0, base_coefficient);
            hp_coefficient = Mathf.Clamp(hp_coefficient + armor.hpCoefficient * atkProp.penetration - armor.DamageChange, 0, base_coefficient);
        }

        int acDamage = (int)(atkProp.damage * ac_coefficient);
        float hpDamage = atkProp.damage * hp_coefficient;
        if (hasArmor)
        {
            int temp = targetData.ac - acDamage;
            // The division below can only run when acDamage is greater than targetData.ac, which
            // is at least 1 here, so the divisor is never zero.
            if (temp < 0)
            {
                float a = targetData.ac / ((float)acDamage);
                acDamage = targetData.ac;
                hpDamage = hpDamage * a + (1 - a) * atkProp.damage * base_coefficient;
            }
        }

        // Damage taken by the hero is scaled by the active fight server's DamageRate, which is 1
        // unless a subclass overrides it.
        if (DataPool.IsHero(targetData.roleid) && FightServer.Instance != null)
            hpDamage *= FightServer.Instance.DamageRate;

        return new TargetDamage(target.targetid, hpDamage, acDamage, 0, target.hitpart, target.hitpos, target.targetpos, target.sd);
    }

    /// <summary>
    /// Works like Shoot for several shots at once. Each ShootHit becomes its own ShootDamage, and
    /// all are sent in one broadcast. MultiKill then processes them while syncing kills only once.
    /// </summary>
    public static void MultiShoot(int shooterid, List<ShootHit> hits)
    {
        //ignore
        if (VirtualServer.InvalidPeriod) return;

        List<ShootDamage> all = new List<ShootDamage>();

        if (hits != null)
        {
            foreach (ShootHit hit in hits)
            {
                //Encapsulation data
                ShootDamage shoot = new ShootDamage(hit.position, hit.dir, new List<TargetDamage>());

                if (hit.targets != null)
                {
                    foreach (TargetHit target in hit.targets)
                    {
                        //Remove the target is in an invincible period
                        if (VirtualServer.AvoidDamaged(target.targetid)) continue;

                        //Get the data goal
                        var targetData = DataPool.GetPlayerData(target.targetid);
                        if (targetData != null)
                        {
                            var targetDamage = DamagerTarget(shooterid, targetData, target);
                            shoot.targets.Add(targetDamage);
                        }
                    }
                }

                all.Add(shoot);
            }
        }

        //notice other people
        ClientManager.MultiShoot(shooterid, all);

        //kill       
        MultiKill(shooterid, all);
    }

    /// <summary>
    /// After notifying the change, the record's weaponid is refreshed from PlayerData. Kill falls
    /// back to this value when no weapon id is passed.
    /// </summary>
    public static void ChangeWeapon(int roleid, int weaponpos, int bulletnum)
    {
        ClientManager.WeaponChange(roleid, weaponpos, bulletnum);

        PlayerRecord record = VirtualServer.Get(roleid);
        if (record != null)
        {
            PlayerData data = client.DataPool.GetPlayerData(roleid);
            if (data != null)
            {
                record.weaponid = data.weaponid;
            }
        }

    }

    /// <summary>
    /// Serial post-increments on every read, so each throw gets a new number. ExplodeGrenade takes
    /// a serial back and forwards it with the explosion notice.
    /// </summary>
    public static void ThrowGrenade(int shooterid, Vector3 from, Vector3 speed, int grenadeid)
    {
        int serial = FightServer.Instance.Serial;
        ClientManager.GrenadeThrow(new ScGrenadeThrow(shooterid, BeanConverter.toBean(from), BeanConverter.toBean(speed), grenadeid, serial));
    }

    /// <summary>
    /// The blast hits every Warrior whose colliders overlap the sphere around the explosion point.
    /// Damage depends on distance, plus a talent bonus when the hero threw it. The results are
    /// broadcast and then passed to Kill with the grenade id as the weapon id.
    /// </summary>
    public static void ExplodeGrenade(int shooterid, Vector3 from, int grenadeid, int serial)
    {
        int acc = DataPool.IsHero(shooterid) ? TalentManager.GrenaderAcc : 0;

        List<TargetDamage> targets = new List<TargetDamage>();
        var grenade = GameData.instance.GetGrenade(grenadeid);

        // The layer mask is passed through unchanged. Only colliders on those layers are
        // considered.
        Collider[] array = Physics.OverlapSphere(from, (float)grenade.blastRange, 2097408);
        Dictionary<Warrior, int> roots = new Dictionary<Warrior, int>();
        foreach (Collider c in array)
        {
            GameObject objB = NGUITools.GetRoot(c.gameObject);
            Warrior w = objB.GetComponent<Warrior>();

            if (w != null)
            {
                // One Warrior can own several colliders. The dictionary keeps the first and
                // ignores the rest, so each Warrior is damaged once even if it is later skipped as
                // invincible.
                if (roots.ContainsKey(w))
                    continue;
                roots.Add(w, 1);
                //Remove the target is in an invincible period
                if (VirtualServer.AvoidDamaged(w.roleid)) continue;
                if (VirtualServer.AvoidDamaged(w.roleid, shooterid)) continue;
                Vector3 posTarget = w.trans.position;
                float distance = Vector3.Distance(from, posTarget);
                int dmg = VirtualServer.CalcGrenadeDamage(grenade, distance) + acc;

                // Grenade damage is HP-only: AC damage is 0, hit part is 2, hit position is zero
                // and the distance is passed in the last slot.
                TargetDamage target = new TargetDamage(w.roleid, dmg, 0, 0, 2, BeanConverter.toBean(Vector3.zero), BeanConverter.toBean(posTarget), distance);
                targets.Add(target);
            }
        }

        //notice others
        ClientManager.GrenadeExplode(shooterid, grenadeid, serial, from, targets);

        //kill
        Kill(shooterid, targets, true, grenadeid);
    }

    /// <summary>
    /// Sends the shooter's currently selected weapon slot with the reload request.
    /// </summary>
    public static void FillBullet(int shooterid)
    {
        ClientManager.FillBullet(shooterid, DataPool.GetPlayerData(shooterid).weaponpos);
    }

    public static void FillBulletStop(int shooterid, int times)
    {
        ClientManager.FillBulletStop(shooterid, DataPool.GetPlayerData(shooterid).weaponpos, times);
    }

    /// <param name="velocity">v = -velocity</param>
    public static void Fall(int roleid, float velocity)
    {
        // An invincible role skips fall damage only when velocity is positive. Otherwise the
        // damage is still calculated.
        if (VirtualServer.AvoidDamaged(roleid) && velocity > 0) return;//remove safe period

        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data != null)
        {
            // A null result means no damage for this fall. Otherwise the damage is applied locally
            // and then checked for a kill. Passing -1 as the weapon keeps Kill from substituting
            // the faller's weapon, and no kill sync is broadcast.
            TargetDamage damage = VirtualServer.GetFallDamage(roleid, velocity);
            if (damage != null)
            {
                List<TargetDamage> damages = new List<TargetDamage>();
                damages.Add(damage);

                ClientManager.HandleDamage(damage);
                Kill(roleid, damages, false, -1);
            }
        }
    }

    /// <summary>
    /// Like the other online/offline pairs below, this sends a request to the room server when
    /// online, or performs the action directly on the local client otherwise.
    /// </summary>
    public static void PickWeapon(int roleid, int dropid, Vector3 position)
    {
        if (Status.online)
            RoomServer.Instance.Send(new CsPickupGun(roleid, dropid, BeanConverter.toBean(position)));
        else
            ClientManager.PickupItem(roleid, dropid);
    }

    public static void BulletChange(int roleid, int type)
    {
        if (Status.online)
            RoomServer.Instance.Send(new BulletChange(roleid, type));
        else
            ClientManager.BulletChange(roleid, type);
    }

    /// <summary>
    /// When offline, the choice goes straight to the fight server. That may start the round or
    /// respawn the hero.
    /// </summary>
    public static void ChooseEquipGroup(int group, int actorid)
    {
        if (Status.online)
        {
            if (DataPool.IsHideSeek)
                RoomServer.Instance.Send(new CsHideChoose(group, actorid));
            else
                RoomServer.Instance.Send(new CsChooseEquip(group, actorid, new Dictionary<int, int>()));
        }
        else
        {
            if (FightServer.Instance != null)
                FightServer.Instance.ChooseEquip(group, actorid);
        }
    }

    /// <summary>
    /// When online, this sends the quit and clears watch state for observers. The room data is
    /// cleared only for non-PvE rooms, and it returns early. When offline, it resets the room and
    /// lets the range or fight server end the session.
    /// </summary>
    public static void Quit(int roleid)
    {
        if (Status.online)
        {
            RoomServer.Instance.Send(new RoleQuit(roleid));
            // PVP confirmation quit clear data
            if (CurrentRoom.instance.isObserver)
            {
                FightManager.ClearWatch();
                GsServer.Instance.Send(new CsQuitWatchRoom(CurrentRoom.instance.id));
            }
            if (!CurrentRoom.instance.IsPvE)
            {
                CurrentRoom.instance.Clear();
            }
				
		VoteManager.Destroy();
				
            return;
        }
            
        CurrentRoom.Reset();

        if (Status.mode == OfflineEvents.RangeMode)
        {
            if (RangeServer.Instance != null)
                RangeServer.Instance.RoleQuit(roleid);
        }
        else
        {
            if (FightServer.Instance != null)
                FightServer.Instance.RoleQuit(roleid);
        }
    }

    public static void Relive(int roleid)
    {
        if (Status.online)
            RoomServer.Instance.Send(new CsRelive());
        else
            FightServer.Instance.ReBorn(roleid);
    }

    public static void BombOper(int roleid, int oper)
    {
        if (Status.online)
            RoomServer.Instance.Send(new CsBombOper(roleid, oper));
        else
            ClientManager.BombOper(roleid, oper);
    }

    public static void FillAmmo(int roleid, int oper)
    {
        if (Status.online)
            RoomServer.Instance.Send(new CsFillAmmo(oper));
        else
            ClientManager.FillAmmo(roleid, oper);
    }

    public static void Skill(int roleid, int skillid)
    {
        if (Status.online)
            RoomServer.Instance.Send(new CsBioUseSkill(roleid, skillid));
        else
            ClientManager.Skill(roleid, skillid);
    }

    public static void PickItem(int roleid, int dropid)
    {
        if (Status.online)
            RoomServer.Instance.Send(new CsPickupItem(roleid, dropid));
        else
            ClientManager.PickupItem(roleid, dropid);
    }

    /// <summary>
    /// Has no offline branch, so offline calls do nothing.
    /// </summary>
    public static void SeekChoose(int actorid, int equipindex)
    {
        if (Status.online)
            RoomServer.Instance.Send(new com.syvanex.gclient.CsHideChoose(equipindex, actorid));
    }
    #endregion

    #region server

    /// <summary>
    /// Returns true if at least one target died. A target dies when its record's Damage call
    /// returns -1. Self-kills still count as kills, but they add no KDA or combo and are reported
    /// with combo -1. First blood is announced once, guarded by VirtualServer.firstBlood. Every
    /// dead target is queued for respawn.
    /// </summary>
    private static bool Kill(int killerid, List<TargetDamage> targets, bool broadcast = true, int weaponid = 0)
    {
        if (targets == null) return false;

        PlayerRecord killer = VirtualServer.Get(killerid);
        if (killer == null) return false;

        // A weapon id of 0 means the caller gave none, so the killer's current weapon is used. A
        // grenade id of 0 would also be replaced this way.
        if (weaponid == 0) weaponid = killer.weaponid;

        bool isHero = DataPool.IsHero(killerid);

        bool hasKill = false;
        foreach (TargetDamage damage in targets)
        {
            PlayerRecord target = VirtualServer.Get(damage.targetid);
            if (target != null && target.Damage(damage.hpdamage) == -1)
            {
                if (!hasKill) hasKill = true;

                //kill
                target.Killed();

                bool selfKill = killerid == target.roleid;

                //kda
                if (!selfKill)
                    killer.Kill(target.stars, damage.hitpart == 1);

                //combo
                int scoreAdd = VirtualServer.CalcComboScore(killer.killComb);

                if (!selfKill)
                    killer.Combo(scoreAdd);

                // Hit part 1 is reported as 2 and any other part as 1, both to the kill notices
                // and to killer.Kill's flag.
                int headShot = damage.hitpart == 1 ? 2 : 1;
                if (isHero && !selfKill)
                {
                    //my kill
                    ClientManager.MyKill(headShot, killer.killComb, target.stars, scoreAdd, target.roleid);

                    // The life-drain talent heals the hero for a fixed amount per kill, but only
                    // while the hero is still alive.
                    int drainHp = TalentManager.ChipLifeAcc;
                    if (drainHp > 0 && killer.hp > 0f)
                    {
                        killer.Drain(drainHp);
                        ClientManager.AddHP(killerid, drainHp, false);
                    }
                }

                //notice kill other people
                ClientManager.Kill(damage.targetid, killerid, weaponid, headShot, selfKill ? -1 : killer.killComb);

                if (!selfKill && !VirtualServer.firstBlood)
                {
                    VirtualServer.firstBlood = true;

                    List<string> locPars = new List<string>();
                    locPars.Add(killer.name);
                    locPars.Add(killerid.ToString());
                    ClientManager.Message(new ScMessage(0, 62, locPars));
                }

                FightServer.Instance.WaitRelive(damage.targetid);
            }
        }
        if (hasKill && broadcast) VirtualServer.SyncKills();
        return hasKill;
    }

    /// <summary>
    /// Runs Kill on each shot with broadcast off, then syncs kills at most once for the whole
    /// volley.
    /// </summary>
    private static void MultiKill(int killerid, List<ShootDamage> shoots)
    {
        bool hasKill = false;
        foreach (ShootDamage shoot in shoots)
        {
            var b = Kill(killerid, shoot.targets, false);
            if (b) hasKill = true;
        }

        if (hasKill) VirtualServer.SyncKills();
    }

    /// <summary>
    /// Drops the current weapon only when it is conventional. The total ammo (reserve plus clip)
    /// and the clip count are both passed along.
    /// </summary>
    private static void DropGun(int roleid)
    {
        Warrior wairrior = ClientManager.GetPlayer(roleid);
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (wairrior != null && data != null && Judger.IsConventionalByID(data.weaponid))
        {
            int _dropid = VirtualServer.DropGun(data.weaponid, data.ammoReserve + data.ammoInClip, data.ammoInClip);
            Level.Instance.GunDrop(roleid, _dropid, data.weaponid, wairrior.trans.position, -1, true);
        }
    }

    /// <summary>
    /// Maps a hit part to an equipment slot: 1 uses 31; 2, 3 and 5 use 32; 4 uses 33. Any other
    /// part leaves -1 for the armor lookup.
    /// </summary>
    private static Armor GetArmor(PlayerData data, int hitpart)
    {
        int armorid = -1;
        switch (hitpart)
        {
            case 1:
                armorid = data.GetEquipID(31);
                break;
            case 2:
            case 3:
            case 5:
                armorid = data.GetEquipID(32);
                break;
            case 4:
                armorid = data.GetEquipID(33);
                break;
        }

        return GameData.instance.GetArmor(armorid);
    }

    /// <summary>
    /// Sends 0 when auto fire is turned on and 1 when it is turned off. Nothing is sent outside an
    /// online game or without auto-fire access.
    /// </summary>
    public static void GoFireAuto(bool auto)
    {
        if(Status.online && CurrentRoom.isInOnlineGame && DataPool.HasAutoFire) {
            GsServer.Instance.Send(new CsAutoFire(auto?0:1,CurrentRoom.instance.id));
        }
    }

    #endregion
}
