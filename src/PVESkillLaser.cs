/*
 * Laser skill. During Ready the monster stops and turns toward its target. Fire opens the beam,
 * and for flictBeforeTime it both sweeps the heading toward the target's side and fires every
 * attackGap with sphere-cast hits. At the hit moment FireFlict zeroes the index counters, which
 * ends both loops, and closes the beam; it does not call SkillFire itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

public class PVESkillLaser : PVESkillBase
{
    protected SkillLaser laser;
    protected int fireIndex = 0;
    protected int sweepIndex = 0;

    protected override void Load(int id)
    {
        base.Load(id);
        laser = GameData.instance.GetSkillLaser(id);
    }
    
    protected override void ReadyBegin()
    {
        base.ReadyBegin();
        state.Stop();
        StartCoroutine(LookForTarget(state.veer_speed));
    }
  
    protected override void FireBegin()
    {
        base.FireBegin();
        if (effects != null)
            effects.Lase(20, state.actor_scale, laser.radius);
        // Zeroing lookIndex stops any turning loop left from Ready, so it cannot fight the sweep.
        lookIndex = 0;
        StartCoroutine(Sweep(laser.seekVeer));
        StartCoroutine(FireContinuous());
    }
    
    protected override void FireFlict()
    {
        // Each loop compares its saved index, which is at least 1, with these counters, so setting
        // them to zero ends FireContinuous and Sweep.
        lookIndex = 0;
        fireIndex = 0;
        sweepIndex = 0;
        if (effects != null)
            effects.Lase(-1, 0f, 1f);
    }

    protected IEnumerator FireContinuous()
    {
        var tmpIndex = ++fireIndex;
        var endTime = Time.time + flictBeforeTime;

        while( tmpIndex == fireIndex && Time.time < endTime)
        {
            warrior.SkillFire(skill.Id, cachTrans.position, cachTrans.forward, GetTargetHits(), cachTrans.position);
            yield return new WaitForSeconds(laser.attackGap);
        }
    }

    protected virtual IEnumerator Sweep(float veer)
    {
        lookIndex = 0;
        var index = ++sweepIndex;
        // The sign of the cross product's y picks the turn direction, so the heading sweeps toward
        // the side the target is on.
        int cross = Vector3.Cross(warrior.trans.forward, TargetDirection).y < 0 ? -1 : 1;
        float endTime = Time.time + flictBeforeTime;

        while (index == sweepIndex && Time.time < endTime)
        {
            yield return 0;
            warrior.trans.localEulerAngles += cross * Vector3.up * veer * Time.deltaTime;
        }
    }

    protected override List<int> GetTargetHits()
    {
        targetHits.Clear();
        // Casts a sphere of the laser's radius 50 units forward from the view position against a
        // fixed layer mask, so every enemy inside the beam can be hit.
        var hits = Physics.SphereCastAll(warrior.ViewPosition, laser.radius, warrior.trans.forward, 50f, 2097408);
        for( int i = 0; i < hits.Length; i++)
        {
            var go = NGUITools.GetRoot(hits[i].collider.gameObject);
            var antiknock = go.GetComponent<Antiknock>();
            // A hit counts when the collider's root has a live Antiknock on a different side; the
            // Contains check adds each role id only once, even when several of its colliders are
            // struck.
            if ( antiknock && antiknock.alive && !Util.IsSimilar(warrior.side, antiknock.side) && !targetHits.Contains(antiknock.roleid))
            {
                targetHits.Add(antiknock.roleid);
            }
        }
        return targetHits;
    }
}
