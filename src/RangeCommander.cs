using System.Collections.Generic;
using UnityEngine;
using client;
using client.data;
using com.syvanex.gclient;

/// <summary>
/// Hit handling of the shooting range (RangeServer): a shot costs the target the weapon's damage
/// (VirtualServer.CalcShootDamage); a target brought to 0 hp breaks and pays its score, doubled in
/// the frenzy, and its hp, ammo and time buffs. Outside the frenzy the scores fill the energy bar;
/// a full bar starts the frenzy.
/// </summary>
public static class RangeCommander
{
    public static void Shoot(int shooterid, Vector3 from, Vector3 dir, List<TargetHit> targets)
    {
        if (RangeServer.Instance == null || RangeServer.Instance.Timeout) return;

        FireRange.shoots++;
        Hit(shooterid, targets);
    }

    /// <summary>
    /// Each ShootHit counts as one shot.
    /// </summary>
    public static void MultiShoot(int shooterid, List<ShootHit> hits)
    {
        if (RangeServer.Instance == null || RangeServer.Instance.Timeout || hits == null) return;

        foreach (ShootHit hit in hits)
        {
            FireRange.shoots++;
            Hit(shooterid, hit.targets);
        }
    }

    /// <summary>
    /// Adds (or, when negative, takes) hero life; a hero left without life ends the range.
    /// </summary>
    public static void AppendHP(int hp)
    {
        ClientManager.AddHP(DataPool.HeroID, hp, false);

        PlayerData hero = DataPool.HeroData;
        if (hero != null && hero.hp <= 0f && RangeServer.Instance != null)
        {
            RangeServer.Instance.RangeEnd(RangeStyle.NoHP);
        }
    }

    /// <summary>
    /// A shot that touches at least one living target counts as one hit.
    /// </summary>
    static void Hit(int shooterid, List<TargetHit> targets)
    {
        if (targets == null) return;

        bool hit = false;
        foreach (TargetHit target in targets)
        {
            AActant actant = RangeServer.Instance.Get(target.targetid);
            if (actant == null || !actant.alive) continue;

            hit = true;
            actant.hp -= VirtualServer.CalcShootDamage(shooterid, target.sd, target.hitpart);
            if (!actant.alive) Break(shooterid, actant);
        }

        if (hit) FireRange.hits++;
    }

    static void Break(int shooterid, AActant actant)
    {
        RangeServer server = RangeServer.Instance;
        int score = (int)(actant.score * server.ScoreRate);

        FireRange.breaks++;
        FireRange.score += score;

        if (actant.hpBuff != 0) AppendHP(actant.hpBuff);
        if (actant.ammoBuff != 0) ClientManager.AddAmmo(shooterid, actant.ammoBuff);
        if (actant.timeBuff != 0) server.AddTime(actant.timeBuff);

        if (!server.Crazy && score > 0)
        {
            ClientManager.MyEnergy(ExtraData.power + score);
            if (ExtraData.power >= DataPool.MaxEnergy)
            {
                server.Crazy = true;
                FireRange.crazes++;
            }
        }
    }
}
