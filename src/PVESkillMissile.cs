/*
 * Missile skill. Ready stops the monster. When firing starts, the skill records the spots to
 * strike and marks each one with focusEffect. After burstAfterFire, FireFlict spawns burstEffect
 * at each spot and sends one SkillFire per spot with an empty hit list, passing the spot as the
 * last argument.
 */
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.data;

public class PVESkillMissile : PVESkillBase
{
    protected SkillMissile missile;
    private readonly List<Vector3> destinations = new List<Vector3>();
    
    protected override void Load(int id)
    {
        base.Load(id);
        this.missile = GameData.instance.GetSkillMissile(id);
        flictBeforeTime = missile.burstAfterFire;
    }
    
    protected override void ReadyBegin()
    {
        base.ReadyBegin();
        state.Stop();
        // The list is cleared here and again in FireBegin, so no spot left from an earlier cast
        // gets struck.
        destinations.Clear();
    }

    protected override void FireBegin()
    {
        base.FireBegin();
        destinations.Clear();
        // Mode 0 strikes every position from ClientManager.GetTargets(1) and falls back to the
        // monster's own target when that list is empty; other modes use only its target.
        if( missile.mode == 0)
        {
            var targets = ClientManager.GetTargets(1);
            if( targets.Count > 0)
            {
                for( int i = 0; i < targets.Count; i++)
                    destinations.Add(targets[i].trans.position);
            }
            else if(state.target != null)
            {
                destinations.Add(state.target.trans.position);
            }
        }
        else if(state.target != null)
        {
            destinations.Add(state.target.trans.position);
        }
        if( !string.IsNullOrEmpty(missile.focusEffect))
        {
            for( int i = 0; i < destinations.Count; i++)
                Level.Instance.AddCacheEffect(destinations[i], Angle , missile.focusEffect);
        }
    }

    protected static readonly Vector3 Angle = new Vector3(90,0); 
    protected override void FireFlict()
    {
        // In endless play, modes above 0 add an extra strike at a point 3 units above the building
        // centre.
        if( missile.mode > 0 && client.DataPool.IsEndless )
        {
            destinations.Add(PVE_Building.Center + Vector3.up * 3);
        }
        for( int i = 0; i < destinations.Count; i++)
        {
            Level.Instance.AddCacheEffect(destinations[i], Vector3.zero, missile.burstEffect);
            warrior.SkillFire(skill.Id, cachTrans.position, cachTrans.forward, Consts.ListIntEmpty, destinations[i]);
        }
    }
}
