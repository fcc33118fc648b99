/*
 * Charge skill. Ready raises the nav agent to rapid.speed and sends the monster toward a point
 * ahead of its target. ReadyEnd restores the run speed and stops the agent. Hits come from a
 * single fan check of the weapon.
 */
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.gclient;

public class PVESkillRapid : PVESkillBase
{
    protected SkillRapid rapid;
    
    protected override void Load(int id)
    {
        base.Load(id);
        rapid = GameData.instance.GetSkillRapid(id);
    }
    
    protected override void ReadyBegin()
    {
        navMeshAgent.speed = rapid.speed;
        // This acceleration reaches full speed in a quarter of readytime; for example, a speed of
        // 8 and a readytime of 2 give an acceleration of 16.
        navMeshAgent.acceleration = 4 * rapid.speed / skill.readytime;
        var pos  = navMeshAgent.destination;
        if (state.target != null)
        {
            // The target's speed times readytime times predict gives the lead distance; with no
            // target, the agent keeps its current destination.
            pos = state.target.trans.position + state.target.Speed * skill.readytime * rapid.predict;
        }
        state.SetDestination(pos,0f);
        base.ReadyBegin();
    }

    protected override void ReadyEnd()
    {
        animAct.Stop();
        navMeshAgent.speed = warrior.VelocityRun;
        if (navMeshAgent.enabled)
        {
            navMeshAgent.Stop();
            navMeshAgent.ResetPath();
        }
        base.ReadyEnd();
    }
    
    /// <summary>
    /// At most one role id is returned, taken from IsAlarmEnemy's hit along the warrior's facing,
    /// and the list stays empty when no weapon is equipped.
    /// </summary>
    protected override List<int> GetTargetHits()
    {
        targetHits.Clear();
        var weapon = warrior.weapon;
        if( weapon != null)
        {
            var hit = ClientManager.IsAlarmEnemy(warrior, warrior.trans.forward, weapon.Range, weapon.FanAngle, true);
            if( hit != null)
            {
                targetHits.Add(hit.targetid);
            }
        }
        return targetHits;
    }
}
