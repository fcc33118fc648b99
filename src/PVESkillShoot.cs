/*
 * Shooting skill. Ready stops the monster and turns it toward its target. On Fire the hit comes at
 * once, and FireContinuous shoots every shoot.gap for shoot.interval while the target lives. Each
 * shot faces the target horizontally, raycasts from the fire point with a random angular spread,
 * records a live enemy hit, and draws a tracer to the hit point or to full range.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

public class PVESkillShoot : PVESkillBase
{
    protected SkillShoot shoot;
    protected Transform fireTrans;
    protected float randRange;
    
    protected override void Load(int id)
    {
        base.Load(id);
        shoot = GameData.instance.GetSkillShoot(id);
        flictBeforeTime = 0;
        flictAfterTime = shoot.interval;
        fireTrans = Util.FindChildrenRecursive(transform, this.shoot.firePoint);
        if (null == fireTrans) fireTrans = this.transform;
        // The spread radius is clamped to between 1 and 5, so a radius of 8 gives 5 and a radius
        // of 0 gives 1.
        randRange = Mathf.Clamp(shoot.radius, 1, 5);
    }
    
    protected override void ReadyBegin()
    {
        base.ReadyBegin();
        state.Stop();
        StartCoroutine(LookForTarget(state.veer_speed));
    }
    
    /// <summary>
    /// This empty override skips the base fire animation, sound and effects; each shot plays "Fire"
    /// instead.
    /// </summary>
    protected override void FireBegin()
    {
    }
    
    protected override void FireFlict()
    {
        StartCoroutine(FireContinuous());
    }
    
    protected int fireIndex = 0;
    protected IEnumerator FireContinuous()
    {
        var tmpIndex = ++fireIndex;
        float endTime = Time.time + flictAfterTime;
        // The loop also ends when the target is gone or dead, or when a newer FireContinuous has
        // started.
        while(tmpIndex == fireIndex && Time.time < endTime && null != state.target && state.target.alive)
        {
            animAct.PlayAction("Fire");
            warrior.SkillFire(skill.Id, cachTrans.position, cachTrans.forward, GetTargetHits(), cachTrans.position);
            yield return new WaitForSeconds(this.shoot.gap);
        }
    }
    
    protected override List<int> GetTargetHits()
    {
        // This is called here only from FireContinuous, whose loop condition makes sure
        // state.target is set before it reads BodyPosition.
        targetHits.Clear();
        var orient = TargetDirection;
        var rnd = Util.RandomInRing(0, randRange);
        // The random ring value is applied as pitch (y) and yaw (x) to the vector from the fire
        // point to the target's body, which gives the shot its spread.
        var offset = Quaternion.Euler(rnd.y, rnd.x, 0) * (state.target.BodyPosition - fireTrans.position);
        orient.y = 0;
        warrior.trans.rotation = Quaternion.LookRotation(orient);
        // The tracer length starts at the full skill range and is shortened to the hit distance
        // when the ray strikes something.
        var range = skill.range * 1.0f;
        var ray = new Ray(fireTrans.position, offset);
        RaycastHit hit;     
        if (Physics.Raycast(ray, out hit, (float)skill.range))
        {
            range = hit.distance;
            var go = NGUITools.GetRoot(hit.collider.gameObject);
            var antiknock = go.GetComponent<Antiknock>();
            if ( antiknock && antiknock.alive && !Util.IsSimilar(warrior.side, antiknock.side))
            {
                targetHits.Add(antiknock.roleid);
            }
        }
        var prefab = ACache.GetPrototype(shoot.track_fx);
        if (null != prefab)
        {
            var go = Spawner.Create(prefab, false, true);
            var ammoTrail = go.GetComponent<AAmmoTrail>();
            ammoTrail.Trigger(ray.origin, ray.GetPoint(range), 200);
        }
        return targetHits;
    }
}
