// Stand-in for the NGUI user-interface plug-in: TweenAlpha/TweenColor/TweenFOV/TweenPosition/TweenScale/TweenTransform, tweens of one property each.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIWidget mWidget;
    UIPanel mPanel;
    bool mCached;

    void Cache()
    {
        if (mCached) return;
        mCached = true;
        mPanel = GetComponent<UIPanel>();
        if (mPanel == null) mWidget = GetComponentInChildren<UIWidget>();
    }

    /// <summary>Alpha of the object's panel, or else of its (first) widget.</summary>
    public float alpha
    {
        get
        {
            Cache();
            if (mWidget != null) return mWidget.alpha;
            if (mPanel != null) return mPanel.alpha;
            return 0f;
        }
        set
        {
            Cache();
            if (mWidget != null) mWidget.alpha = value;
            else if (mPanel != null) mPanel.alpha = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { alpha = Mathf.Lerp(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float from, float to)
    {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        comp.from = from;
        comp.to = to;
        comp.FinishAtOnceIfNoDuration(duration);
        return comp;
    }
}

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    UIWidget mWidget;
    Material mMat;
    Light mLight;
    bool mCached;

    void Cache()
    {
        if (mCached) return;
        mCached = true;
        mWidget = GetComponentInChildren<UIWidget>();
        // Renderer and light are looked up only when there is no widget; NGUI caches both always,
        // so its setter tints them along with the widget.
        if (mWidget == null)
        {
            Renderer ren = GetComponent<Renderer>();
            if (ren != null) mMat = ren.material;
            mLight = GetComponent<Light>();
        }
    }

    /// <summary>Project addition: the widget whose colour is tweened.</summary>
    public UIWidget getWidget()
    {
        Cache();
        return mWidget;
    }

    public Color color
    {
        get
        {
            Cache();
            if (mWidget != null) return mWidget.color;
            if (mLight != null) return mLight.color;
            if (mMat != null) return mMat.color;
            return Color.black;
        }
        set
        {
            Cache();
            if (mWidget != null) mWidget.color = value;
            if (mMat != null) mMat.color = value;
            if (mLight != null) mLight.color = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { color = Color.Lerp(from, to, factor); }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
        comp.from = comp.color;
        comp.to = color;
        comp.FinishAtOnceIfNoDuration(duration);
        return comp;
    }
}

public class TweenFOV : UITweener
{
    public float from = 45f;
    public float to = 45f;

    Camera mCam;

    Camera cachedCamera
    {
        get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; }
    }

    public float fov
    {
        get { return cachedCamera != null ? cachedCamera.fieldOfView : 0f; }
        set { if (cachedCamera != null) cachedCamera.fieldOfView = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { fov = from * (1f - factor) + to * factor; }

    public static TweenFOV Begin(GameObject go, float duration, float to)
    {
        TweenFOV comp = UITweener.Begin<TweenFOV>(go, duration);
        comp.from = comp.fov;
        comp.to = to;
        comp.FinishAtOnceIfNoDuration(duration);
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    /// <summary>The local position being tweened.</summary>
    public Vector3 position
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { position = from * (1f - factor) + to * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
        comp.from = comp.position;
        comp.to = pos;
        comp.FinishAtOnceIfNoDuration(duration);
        return comp;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 from, Vector3 to)
    {
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
        comp.from = from;
        comp.to = to;
        comp.FinishAtOnceIfNoDuration(duration);
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    /// <summary>The local scale being tweened.</summary>
    public Vector3 scale
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { scale = from * (1f - factor) + to * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
        comp.from = comp.scale;
        comp.to = scale;
        comp.FinishAtOnceIfNoDuration(duration);
        return comp;
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 from, Vector3 to)
    {
        TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
        comp.from = from;
        comp.to = to;
        comp.FinishAtOnceIfNoDuration(duration);
        return comp;
    }
}

public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;
    public bool parentWhenFinished = false;

    Transform mTrans;
    Vector3 mPos;
    Quaternion mRot;
    Vector3 mScale;

    /// <summary>Moves, turns and scales the object from "from" (or where it started) to "to", in world space.</summary>
    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to != null)
        {
            if (mTrans == null)
            {
                mTrans = transform;
                mPos = mTrans.position;
                mRot = mTrans.rotation;
                mScale = mTrans.localScale;
            }

            if (from != null)
            {
                mTrans.position = from.position * (1f - factor) + to.position * factor;
                mTrans.localScale = from.localScale * (1f - factor) + to.localScale * factor;
                mTrans.rotation = Quaternion.Slerp(from.rotation, to.rotation, factor);
            }
            else
            {
                mTrans.position = mPos * (1f - factor) + to.position * factor;
                mTrans.localScale = mScale * (1f - factor) + to.localScale * factor;
                mTrans.rotation = Quaternion.Slerp(mRot, to.rotation, factor);
            }

            if (parentWhenFinished && isFinished) mTrans.parent = to;
        }
    }

    public static TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
    {
        TweenTransform comp = UITweener.Begin<TweenTransform>(go, duration);
        comp.from = from;
        comp.to = to;
        comp.FinishAtOnceIfNoDuration(duration);
        return comp;
    }
}
