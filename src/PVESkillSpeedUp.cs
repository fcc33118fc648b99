/*
 * Speed-up skill: at the start of Ready it applies speedup.speed for speedup.time to the monster,
 * then runs the normal wind-up.
 */
using UnityEngine;
using com.syvanex.data;

public class PVESkillSpeedUp : PVESkillBase
{
    protected SkillSpeedUp speedup;
    
    protected override void Load(int id)
    {
        base.Load(id);
        speedup = GameData.instance.GetSkillSpeedUp(id);
    }

    protected override void ReadyBegin()
    {
        state.SpeedUp(speedup.speed, speedup.time);
        base.ReadyBegin();
    }
}
