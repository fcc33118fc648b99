/*
 * Seek-mode behaviour that only shows local feedback. Hits spawn an effect at the damage position;
 * deaths play audio, run Die and spawn an effect at camera height. It sends no server messages.
 */
using UnityEngine;
using com.syvanex.gclient;

public class TPSSeekBehaviour : TPSBehaviour
{
    public override void OnHurt(int attacker, Vector3 dir, TargetDamage damage)
    {
        // damage.hitpos is treated as an offset from the warrior's position.
        Vector3 hitpos = warrior.trans.position + BeanConverter.toVector3(damage.hitpos);
        Level.Instance.AddCacheEffect(hitpos, Vector3.zero, warrior.seekProp.hitEffect, 0f);
    }
    public override void OnKilled(int attacker, int killtype)
    {
        warrior.PlayDieAudio();
        warrior.Die();
        // The death effect rises above the warrior by seekProp.cameraHigh.
        Vector3 effectpos = warrior.trans.position + warrior.seekProp.cameraHigh * Vector3.up;

        Level.Instance.AddCacheEffect(effectpos, Vector3.zero, warrior.seekProp.deathEffect, 0f);
    }
    public override void EnableComponents(bool enable)
    {
        warrior.enabled = enable;
        posSyncherClient.enabled = enable;
        if (enable)
        {
            posSyncherClient.Reset();
        }
        if (lod)
        {
            lod.enabled = enable;
        }
    }
}
