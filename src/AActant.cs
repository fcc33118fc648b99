using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A shooting-range target. Startup runs its life: Enter over inTime, Perform over lifeTime, then
/// Leave over outTime, after which it is removed. When its hp drops to zero while alive it breaks:
/// Impact plays its sound and effect and it is removed shortly after. Away sends it off early.
/// </summary>
public abstract class AActant : Antiknock
{
    /// <summary>
    /// Time a broken target stays in place before it is destroyed, long enough for an explosion
    /// started from its Impact to find it.
    /// </summary>
    public const float BrokenTime = 0.5f;

    /// <summary>
    /// Spawn point index within the target's band, so a point holds one target at a time.
    /// </summary>
    [HideInInspector]
    public int posid;

    public abstract int score { get; }
    public abstract int state { get; }
    public abstract int hpBuff { get; }
    public abstract int ammoBuff { get; }
    public abstract int timeBuff { get; }

    protected virtual int explodeScope { get { return 0; } }
    protected virtual int flareTime { get { return 0; } }

    protected abstract int audioid { get; }
    protected abstract int effectid { get; }
    protected abstract IList<int> gunids { get; }

    protected abstract float lifeTime { get; }
    protected abstract float inTime { get; }
    protected abstract float outTime { get; }

    private bool mAlive;
    private int mHp;

    public override bool alive
    {
        get { return mAlive; }
    }

    /// <summary>
    /// Setting zero or less on a living target breaks it.
    /// </summary>
    public override int hp
    {
        get { return mHp; }
        set
        {
            mHp = value;
            if (mHp <= 0 && mAlive)
            {
                Break();
            }
        }
    }

    /// <summary>
    /// rid is the instance id RangeServer files the target under.
    /// </summary>
    public override void Init(int rid)
    {
        base.Init(rid);

        mAlive = true;
    }

    public void Startup()
    {
        StartCoroutine(Living());
    }

    /// <summary>
    /// Cuts the life short and leaves at once, as when the round ends.
    /// </summary>
    public void Away()
    {
        StopAllCoroutines();
        StartCoroutine(Leaving());
    }

    protected virtual void Enter(float time)
    {
    }

    protected virtual void Perform(float time)
    {
    }

    protected virtual void Leave(float time)
    {
    }

    /// <summary>
    /// Plays the break sound and effect where the target is; subclasses add what their kind does.
    /// </summary>
    protected virtual void Impact()
    {
        Vector3 position = trans.position;
        AudioTools.PlayAudio(audioid, position);

        string effectName = EffectConfigs.Instance.GetFightEffect(effectid);
        if (string.IsNullOrEmpty(effectName))
        {
            return;
        }

        GameObject prototype = ACache.GetPrototype(effectName);
        if (prototype != null)
        {
            Instantiate(prototype, position, Quaternion.identity);
        }
        else if (Level.Instance != null)
        {
            Level.Instance.AddCacheEffect(position, Vector3.zero, effectName, 0.0f);
        }
    }

    private IEnumerator Living()
    {
        Enter(inTime);
        yield return new WaitForSeconds(inTime);

        Perform(lifeTime);
        yield return new WaitForSeconds(lifeTime);

        yield return StartCoroutine(Leaving());
    }

    private IEnumerator Leaving()
    {
        Leave(outTime);
        yield return new WaitForSeconds(outTime);

        mAlive = false;
        Vanish();
    }

    private void Break()
    {
        mAlive = false;
        StopAllCoroutines();

        // The model is hidden at once; the colliders stay until the object goes, so a blast
        // gathered right now still sees the target.
        Renderer[] renders = GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renders.Length; i++)
        {
            renders[i].enabled = false;
        }

        Impact();
        StartCoroutine(Broken());
    }

    private IEnumerator Broken()
    {
        yield return new WaitForSeconds(BrokenTime);
        Vanish();
    }

    private void Vanish()
    {
        if (RangeServer.Instance != null)
        {
            RangeServer.Instance.Remove(roleid);
        }
        Destroy(gameObject);
    }
}
