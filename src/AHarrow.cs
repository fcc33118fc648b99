/*
 * Drives a scene object whose stats and timings all come from its Harrow record; only score is
 * adjusted locally, by scoreRate. On entering it turns from 90 degrees about the local x axis to
 * upright over the enter time, and on leaving it plays the same turn in reverse. During its
 * performing phase it may sway sideways along local x with a sine wave, if the record gives it
 * both a sway scope and a sway speed. Each of these motions runs as a coroutine started from the
 * matching base-class phase override.
 */
using com.syvanex.data;
using System.Collections;
using com.syvanex.gclient;
using System.Collections.Generic;

public class AHarrow : AActant
{
    public Harrow data;
    private static readonly UnityEngine.Vector3 InitialAngle = UnityEngine.Vector3.right * 90f;
    private static readonly UnityEngine.Vector3 UltimateAngle = UnityEngine.Vector3.zero;
    public float scoreRate = 1f;

    /// <summary>
    /// The cast truncates toward zero, so a record score of 15 with scoreRate 0.5 yields 7.
    /// </summary>
    public override int score { get { return (int)(data.score * scoreRate); } }
    public override int state { get { return data.state; } }
    public override int hpBuff { get { return data.hpBuff; } }
    public override int ammoBuff { get { return data.ammoBuff; } }
    public override int timeBuff { get { return data.timeBuff; } }
    
    protected override int audioid { get { return data.audio; } }
    protected override int effectid { get { return data.effect; } }
    protected override IList<int> gunids { get { return data.gunGain; } }
    protected override float lifeTime { get { return data.lifeTime; } }
    protected override float inTime { get { return data.inSpeed; } }
    protected override float outTime { get { return data.outSpeed; } }

    public override void Init(int rid)
    {
        base.Init(rid);
        // hp is assigned only after base.Init returns, so the record's value is what the object
        // starts with.
        hp = data.hp;
    }

    protected override void Enter(float time)
    {
        base.Enter(time);
        StartCoroutine(Rotating(time, InitialAngle, UltimateAngle));
    }

    protected override void Leave(float time)
    {
        base.Leave(time);
        StartCoroutine(Rotating(time, UltimateAngle, InitialAngle));
    }

    /// <summary>
    /// Sets the start angle at once, then each frame adds the elapsed time and interpolates; the
    /// final assignment pins the exact end angle, and with time zero or less the loop is skipped
    /// and the angle jumps straight to end.
    /// </summary>
    private IEnumerator Rotating(float time, UnityEngine.Vector3 start, UnityEngine.Vector3 end)
    {
        trans.localEulerAngles = start;
        float t = 0;
        while (t < time)
        {
            yield return 0;
            t += UnityEngine.Time.deltaTime;
            trans.localEulerAngles = UnityEngine.Vector3.Lerp(start, end, t / time);
        }
        trans.localEulerAngles = end;
    }

    protected override void Perform(float time)
    {
        base.Perform(time);
        // Both values must be positive: a zero period would divide by zero in CalcSway, and a zero
        // scope would produce no movement.
        if (data.swayScope > 0 && data.swaySpeed > 0)
        {
            StartCoroutine(Performing(time, data.swaySpeed, data.swayScope));
        }
    }

    private IEnumerator Performing(float time, float period, float scope)
    {
        // Offsets are added to the position captured here, so the sway does not drift even though
        // it is recomputed every frame.
        UnityEngine.Vector3 originPosition = trans.localPosition;
        int dir = Util.Alternative(-1, 1);
        float t = 0;
        while (t < time)
        {
            yield return 0;
            t += UnityEngine.Time.deltaTime;
            trans.localPosition = originPosition + new UnityEngine.Vector3(dir * CalcSway(t, period, scope), 0, 0);
        }
    }

    /// <summary>
    /// One full cycle takes `period` seconds and peaks at ±scope; with period 2 and time 0.5 the
    /// sine term is 1, so the offset is the full scope.
    /// </summary>
    private float CalcSway(float time, float period, float scope)
    {
        return scope * UnityEngine.Mathf.Sin(2 * UnityEngine.Mathf.PI * time / period);
    }
}
