/*
 * Loads the blast record and the grenade it names, then moves the hit to 0.1s after firing starts
 * while keeping the base value of flictAfterTime.
 */
using UnityEngine;
using com.syvanex.data;

public class PVESkillBlast : PVESkillBase
{
    protected SkillBlast blast;
    protected Grenade grenade;

    protected override void Load(int id)
    {
        base.Load(id);
        this.blast = GameData.instance.GetSkillBlast(id);
        this.grenade = GameData.instance.GetGrenade(blast.blastid);
        this.flictBeforeTime = 0.1f;
    }
}
