/*
 * A plantable explosive weapon. TakeIn plays its animation and sound, then calls Prepare(true),
 * which starts Planting. Planting plays a click every clickGap seconds and, if not interrupted,
 * marks the weapon prepared after about SetupMaxTime. plantIndex works as a generation counter
 * shared between Prepare and Planting.
 */
using UnityEngine;
using System.Collections;


public class AExplosivePad : AWeapon
{
    public const float SetupMaxTime = 10f;

    /// <summary>
    /// Only clickAudioId has an initializer. takeinAudioId stays 0 unless something else sets it.
    /// </summary>
    protected int takeinAudioId, clickAudioId = 102;
    protected AudioArg takeinAudio, clickAudio;
    protected float clickGap = .35f;
    protected int plantIndex;

    public override float ShootFreq { get { return float.MaxValue; } }

    protected override void Synch(int id)
    {
        base.Synch(id);

        actType = 4; // is Explosive
        takeinAudio = AudioTools.FromAudio(takeinAudioId);
        clickAudio = AudioTools.FromAudio(clickAudioId);
    }

    protected override System.Collections.IEnumerator TakeIn()
    {
        TakeIning = true;
        WeaponAnimator.TakeIn();
        PlayAudio(takeinAudio);
        yield return new WaitForSeconds(takeTime);
        Prepare(true);
        TakeIning = false;
    }

    public override void Prepare(bool enable, bool acc = false)
    {
        // Nothing happens when the requested state equals the current one, so repeated calls do
        // not restart planting.
        if (PrepareEnabled != enable)
        {
            PrepareEnabled = enable;
            if (enable)
            {
                if(!operating)
                {
                    operating = true;
                    StartCoroutine(Planting());
                }
            }
            else
            {
                // Bumping the counter makes a running Planting loop see a mismatch. It then stops
                // clicking and does not set prepared.
                ++plantIndex;
                operating = false;
            }
        }
    }

    protected virtual IEnumerator Planting()
    {
        WeaponAnimator.PlayAction("Plant");

        var surplus = SetupMaxTime;
        var tmpPlantIndex = ++plantIndex;
        // With the defaults, surplus steps 10, 9.65, and so on while it stays above 0. That gives
        // 29 clicks and about 10.15 seconds.
        for (; tmpPlantIndex == plantIndex && surplus > 0;
            surplus -= clickGap)
        {
            yield return new WaitForSeconds(clickGap);
            PlayAudio(clickAudio);
        }

        // The weapon becomes prepared only if no Prepare(false) happened during the loop.
        if (tmpPlantIndex == plantIndex)
        {
            operating = false;
            prepared = true;
        }
    }
}
