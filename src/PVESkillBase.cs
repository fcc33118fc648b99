/*
 * Base behaviour for monster skills, run as two phases of coroutines. Ready plays the wind-up for
 * skill.readytime and then raises ReadyFinish. Fire plays the attack, waits flictBeforeTime, calls
 * FireFlict to deliver hits, waits flictAfterTime and then raises FireFinish. Init must run after
 * Awake has cached the components and before either phase, because it stores the state and skill
 * and splits the fire duration into those two waits. Subclasses override Load to fetch their own
 * data, can overwrite the timings, and override the phase hooks or GetTargetHits. lookIndex is a
 * shared token that lets a newer turning loop cancel older ones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.gclient;

public abstract class PVESkillBase : MonoBehaviour
{
    protected MonsterState state;
    protected MonsterSkill skill;
    protected Warrior warrior;
    protected AnimationAct animAct;
    protected NavMeshAgent navMeshAgent;
    
    protected ALinkedEffects effects;

    protected Transform cachTrans;

    // 准备阶段结束
    public System.Action  ReadyFinish;
    // 释放阶段结束
    public System.Action FireFinish;

    public int skillid{get{return skill.Id;}}

    protected float flictBeforeTime = 1f;
    protected float flictAfterTime = 1f;

    protected int lookIndex = 0;
    protected readonly List<int> targetHits = new List<int>();

    public float Range{get{return skill.range;}}

    protected void Awake()
    {
        cachTrans = transform;
        
        warrior = GetComponent<Warrior>();
        animAct = GetComponent<AnimationAct>();
        effects = GetComponent<ALinkedEffects>();
        navMeshAgent = GetComponent<NavMeshAgent>();
    }

    public void Init(MonsterState st, MonsterSkill sk)
    {
        state = st;
        skill = sk;
        // The fire duration comes from the weapon when one is equipped, otherwise from the length
        // of the fire animation. For example, 1.5s gives 0.9s before the hit and 0.6s after it.
        var fireTime = warrior.weapon != null ? warrior.weapon.FireTime : animAct.GetDuration(skill.fireAct);
        flictBeforeTime = fireTime * 0.6f;
        flictAfterTime = fireTime * 0.4f;
        // Load runs last so that subclasses can overwrite the timings computed above.
        Load(sk.Id);
    }
    
    public void Ready()
    {
        // Nothing starts while the component is disabled, so ReadyFinish is not raised for that
        // call; Fire below behaves the same way with FireFinish.
        if( enabled ) StartCoroutine(ReadyGo());
    }
    
    public void Fire()
    {
        if( enabled ) StartCoroutine(FireGo());
    }
    
    IEnumerator ReadyGo()
    {
        ReadyBegin();
        yield return new WaitForSeconds(skill.readytime);
        ReadyEnd();
    }
    
    IEnumerator FireGo()
    {
        FireBegin();
        yield return new WaitForSeconds(flictBeforeTime);
        FireFlict();
        yield return new WaitForSeconds(flictAfterTime);
        FireEnd();
    }
    
    protected virtual void Load(int id)
    {
    }
    
    protected virtual void ReadyBegin()
    {
        warrior.SkillReady(skillid, cachTrans.position, cachTrans.forward);
        animAct.PlayAction(skill.readyAct);
        AudioTools.PlayAudio(skill.readyAudio, cachTrans.position, 1f, true);
        if (effects != null)
            effects.Show(ALinkedEffects.Type.Ready, true, state.actor_scale, ALinkedEffects.Type.None);
    }
    
    protected virtual void ReadyEnd()
    {
        if (effects != null)
            effects.Show(ALinkedEffects.Type.Ready, false);
        if (ReadyFinish != null) ReadyFinish();
    }
    
    protected virtual void FireBegin()
    {
        animAct.PlayAction(skill.fireAct);
        AudioTools.PlayAudio(skill.fireAudio, cachTrans.position, 1f, true);
        if (effects != null)
            effects.Show(ALinkedEffects.Type.Skill, true, state.actor_scale, ALinkedEffects.Type.Fire);
    }
    
    protected virtual void FireFlict()
    {
        // The base version returns targetHits, which this class never fills, so FireFlict reports
        // no hit ids unless a subclass overrides GetTargetHits.
        this.warrior.SkillFire(this.skill.Id, this.cachTrans.position, this.cachTrans.forward, this.GetTargetHits(), this.cachTrans.position);
    }
    
    protected virtual void FireEnd()
    {
        if (this.effects != null)
            this.effects.Show(ALinkedEffects.Type.Skill, false, 1f, ALinkedEffects.Type.None);
        if (this.effects != null)
            this.effects.Show(ALinkedEffects.Type.Fire, false, 1f, ALinkedEffects.Type.None);
        if (this.FireFinish == null)
            return;
        this.FireFinish();
    }
    
    protected virtual List<int> GetTargetHits()
    {
        return this.targetHits;
    }
    
    protected Vector3 TargetDirection
    {
        // With no target this falls back to the warrior's own facing, so the turn in LookForTarget
        // aims where the warrior already looks.
        get { return null == state.target ? warrior.trans.forward : state.target.trans.position - warrior.trans.position; }
    }
    
    protected virtual IEnumerator LookForTarget(float veer)
    {
        // Incrementing lookIndex invalidates any earlier LookForTarget loop, which exits at its
        // next check because its saved index no longer matches.
        var index = ++lookIndex;
        var orient =  warrior.trans.forward;
        var lookfor = TargetDirection;
        var angle = Util.CalcYaw(orient,lookfor);
        var time = 0f;
        // The turn time is the yaw divided by the turn speed; for example, a yaw of 90 at a veer
        // of 180 gives 0.5.
        var period = angle / veer;

        // The vectors are flattened after the yaw is measured, so the lerp below rotates only
        // around the vertical axis.
        orient.y = lookfor.y = 0f;

        while( index == lookIndex && time < period)
        {
            yield return 0;
            time += Time.deltaTime;
            warrior.trans.rotation  = Quaternion.LookRotation(Vector3.Lerp(orient, lookfor, time / period));
        }
        // Only the loop that is still current snaps to the target's latest direction, which covers
        // any movement the target made during the turn.
        if( index == lookIndex)
        {
            lookfor = TargetDirection;
            lookfor.y = 0f;
            warrior.trans.rotation  = Quaternion.LookRotation(lookfor);
        }
    }
}
