// Stand-in for the NGUI user-interface plug-in: IgnoreTimeScale and UITweener, the base of the tweens; runs from 0 to 1 over the frames (Time.deltaTime) honouring delay, duration, style and easing, then raises onFinished.
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
    protected virtual void OnEnable() { }
}

public abstract class UITweener : IgnoreTimeScale
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        BounceIn,
        BounceOut,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public delegate void OnFinished(UITweener tween);

    /// <summary>Called when a Once tween reaches its end (either end when playing backwards).</summary>
    public OnFinished onFinished;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public bool steeperCurves = false;

    /// <summary>Seconds to wait after the start before moving.</summary>
    public float delay = 0f;

    /// <summary>Seconds from one end to the other.</summary>
    public float duration = 1f;

    /// <summary>Removes the tween component once it has finished.</summary>
    public bool removeWhenFinished = false;

    bool mStarted = false;
    float mStartTime = 0f;
    float mDuration = 0f;
    float mAmountPerDelta = 1000f;
    protected float mFactor = 0f;

    public float amountPerDelta
    {
        get
        {
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Mathf.Abs((duration > 0f) ? 1f / duration : 1000f);
            }
            return mAmountPerDelta;
        }
    }

    /// <summary>Whether the tween plays (or last played) towards its "to" end.</summary>
    public bool isForward { get { return mAmountPerDelta > 0f; } }

    protected virtual void Start() { Update(); }

    /// <summary>Advances the tween by one frame.</summary>
    public void Update()
    {
        float delta = Time.deltaTime;
        float time = Time.time;

        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
        }

        if (time < mStartTime) return;

        mFactor += amountPerDelta * delta;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mAmountPerDelta = -mAmountPerDelta;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mAmountPerDelta = -mAmountPerDelta;
            }
        }

        if ((style == Style.Once) && (mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);

            if (onFinished != null) onFinished(this);

            if ((mFactor == 1f && mAmountPerDelta > 0f) || (mFactor == 0f && mAmountPerDelta < 0f))
            {
                enabled = false;
                if (removeWhenFinished) Destroy(this);
            }
        }
        else Sample(mFactor, false);
    }

    protected virtual void OnDisable() { mStarted = false; }

    /// <summary>Applies the tween at the given factor (0 = from, 1 = to) through the easing method.</summary>
    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);

        if (method == Method.EaseIn)
        {
            val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
            if (steeperCurves) val *= val;
        }
        else if (method == Method.EaseOut)
        {
            val = Mathf.Sin(0.5f * Mathf.PI * val);
            if (steeperCurves)
            {
                val = 1f - val;
                val = 1f - val * val;
            }
        }
        else if (method == Method.EaseInOut)
        {
            const float pi2 = Mathf.PI * 2f;
            val = val - Mathf.Sin(val * pi2) / pi2;
            if (steeperCurves)
            {
                val = val * 2f - 1f;
                float sign = Mathf.Sign(val);
                val = 1f - Mathf.Abs(val);
                val = 1f - val * val;
                val = sign * val * 0.5f + 0.5f;
            }
        }
        else if (method == Method.BounceIn)
        {
            val = BounceLogic(val);
        }
        else if (method == Method.BounceOut)
        {
            val = 1f - BounceLogic(1f - val);
        }

        OnUpdate(val, isFinished);
    }

    static float BounceLogic(float val)
    {
        if (val < 0.363636f) val = 7.5685f * val * val;
        else if (val < 0.727272f) val = 7.5625f * (val -= 0.545454f) * val + 0.75f;
        else if (val < 0.90909f) val = 7.5625f * (val -= 0.818181f) * val + 0.9375f;
        else val = 7.5625f * (val -= 0.9545454f) * val + 0.984375f;
        return val;
    }

    /// <summary>Plays towards "to" (forward) or back towards "from"; enables the tween.</summary>
    public void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        enabled = true;
    }

    /// <summary>Plays forward.</summary>
    public void Play() { Play(true); }

    /// <summary>Project addition: turns to the given direction, then goes back to its start and applies it.</summary>
    public void Reset(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        Reset();
    }

    /// <summary>Goes back to the start of the current direction and applies it.</summary>
    public void Reset()
    {
        mStarted = false;
        mFactor = (mAmountPerDelta < 0f) ? 1f : 0f;
        Sample(mFactor, false);
    }

    /// <summary>Project addition: jumps to the end of the current direction and applies it (no onFinished).</summary>
    public void SetFinished()
    {
        mStarted = false;
        mFactor = isForward ? 1f : 0f;
        Sample(mFactor, true);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Finds or adds the tween on the object and restarts it forward from 0 with the given duration.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
        comp.style = Style.Once;
        comp.onFinished = null;
        comp.enabled = true;
        return comp;
    }

    /// <summary>A zero-length tween is applied at once and switched off, as NGUI does.</summary>
    protected void FinishAtOnceIfNoDuration(float duration)
    {
        if (duration <= 0f)
        {
            Sample(1f, true);
            enabled = false;
        }
    }
}
