/*
 * A destructible box actant whose stats and timings are all read from its Box data record. Enter
 * slides it from its start position to the track's end point and Leave slides it back to the
 * start. If the record sets a direction-change gap, Perform makes it drift in random directions.
 * Impact adds a blind effect and an area explosion when the record asks for them. SetTrack must
 * supply the two track points before Enter or Leave runs, because both coroutines move toward
 * them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

public class ABox : AActant
{
    public Box data;
    public float bottom;

    public override int score { get { return data.score; } }
    public override int state { get { return data.state; } }
    public override int hpBuff { get { return data.hpBuff; } }
    public override int ammoBuff { get { return data.ammoBuff; } }
    public override int timeBuff { get { return data.timeBuff; } }

    protected override int explodeScope { get { return data.explodeScope; } }
    protected override int flareTime { get { return data.flareTime; } }

    protected override int audioid { get { return data.audio; } }
    protected override int effectid { get { return data.effect; } }
    protected override IList<int> gunids { get { return data.gunGain; } }

    protected override float lifeTime { get { return data.lifeTime; } }
    protected override float inTime { get { return data.inSpeed; } }
    protected override float outTime { get { return data.outSpeed; } }

    public override void Init(int rid)
    {
        base.Init(rid);

        // data must already be assigned when Init runs. hp is read from it after base.Init has
        // finished.
        hp = data.hp;
    }

    /// <summary>
    /// from and to stay at Vector3.zero until this is called. Without it, Enter and Leave would
    /// move the box toward the parent's local origin.
    /// </summary>
    public void SetTrack(Vector3 f, Vector3 t, float b)
    {
        from = f;
        to = t;
        bottom = b;
    }

    protected override void Enter(float time)
    {
        base.Enter(time);

        StartCoroutine(Moving(time, to));
    }

    protected override void Leave(float time)
    {
        base.Leave(time);

        StartCoroutine(Moving(time, from));
    }

    /// <summary>
    /// Moves linearly from the current local position to end over `time` seconds, advancing once
    /// per fixed update by Time.deltaTime. For example, with time 2 and a step of 0.02 it takes 100
    /// steps. If time is 0 or less the loop is skipped and the box jumps straight to end.
    /// </summary>
    IEnumerator Moving(float time, Vector3 end)
    {
        var start = trans.localPosition;
        for (var t = 0f; t < time; )
        {
            var lerp = t / time;
            trans.localPosition = Vector3.Lerp(start, end, lerp);

            yield return new WaitForFixedUpdate();
            t += Time.deltaTime;
        }

        // The final assignment lands exactly on end, even when the last step left lerp just below
        // 1.
        trans.localPosition = end;
    }

    protected override void Perform(float time)
    {
        base.Perform(time);

        // With a gap of 0 or less the box does not drift during Perform. It also avoids a zero
        // period that would pick a new direction on every step.
        if (data.dirChangeGap > 0) StartCoroutine(Performing(time, data.dirChangeGap));
    }

    /// <summary>
    /// Translates by dir times deltaTime each fixed step, so per second the box moves the length of
    /// the vector from Util.RandomOnRing(1f). A new direction is drawn whenever `period` seconds
    /// have built up since the last one. While the world y is below bottom, the vertical component
    /// is negated on that step.
    /// </summary>
    IEnumerator Performing(float time, float period)
    {
        var dir = Util.RandomOnRing(1f);
        var dirTime = 0f;
        for (var t = 0f; t <= time; )
        {
            yield return new WaitForFixedUpdate();

            trans.Translate(dir * Time.deltaTime);
            t += Time.deltaTime;
            dirTime += Time.deltaTime;

            if (dirTime >= period)
            {
                dirTime = 0f;
                dir = Util.RandomOnRing(1f);
            }

            if (trans.position.y < bottom)
            {
                dir.y *= -1f;
            }
        }
    }

    protected override void Impact()
    {
        base.Impact();

        // Each effect fires only when its value is positive. The explosion uses this actant's
        // roleid and its explodeScope.
        if (flareTime > 0) Level.Instance.AddBlindEffect(flareTime, 1f);
        if (explodeScope > 0) RangeServer.Instance.Explode(roleid, explodeScope);
    }

    private Vector3 from, to;
}
