/*
 * Base for UI windows. Each window gets its own AssetLoader, which is released on disable, on
 * Release and on destroy. Render runs the subclass RenderTask only when the window is active and
 * not animating. While MainUI exists, it pauses ThreadSyncher during the render. It then fires
 * OnRenderFinished once and plays a Breath clip if one is present. OnAnimationFinished clears
 * animating, renders, and then fires onAnimationFinishedDelegate once.
 */
using UnityEngine;
using System.Collections;

public abstract class Window : MonoBehaviour
{
    public bool ignoreHistory = false;
    public string navigation = "Main";
    [HideInInspector]
    public AssetLoader loader;
    [HideInInspector]
    public bool animating = false;
    public bool childWindow = false;
    public bool fullScreen = false;
    public bool inStore = false;

    [HideInInspector]
    public bool followBar = false;
    public bool noFooter = false;

    private bool isRendering = false;

    public event System.Action OnRenderFinished;

    public event System.Action onAnimationFinishedDelegate;

    [HideInInspector]
    public UIPanel panel { get; private set; }

    public void CachePannel()
    {
        panel = GetComponent<UIPanel>();
    }

    public virtual void OnDisable()
    {
        loader.Release();
        // A disable during rendering stops the Render coroutine before its resume step, so
        // ThreadSyncher is unpaused here.
        if (isRendering)
        {
            isRendering = false;
            ThreadSyncher.Pause = false;
        }
        OnRenderFinished = null;
    }

    public virtual void Awake()
    {
        loader = gameObject.AddComponent<AssetLoader>() ?? gameObject.AddComponent<AssetLoader>();
    }

    public virtual void OnDestroy()
    {
        loader.Release();
        loader = null;
    }

    public virtual void Release()
    {
        loader.Release();
    }

    public virtual void ResetWindowState()
    {
    }

    public virtual bool IsPrepared()
    {
        // activeSelf checks only this object's own flag, not its parents.
        return gameObject.activeSelf && !animating;
    }
    public bool IsRendering
    {
        get
        {
            return isRendering;
        }
        set
        {
            if (isRendering == value)
                return;
            isRendering = value;
            // Here and in Render, handlers run at most once per subscription because the event is
            // cleared after firing.
            if (!isRendering && OnRenderFinished != null)
            {
                OnRenderFinished();
                OnRenderFinished = null;
            }
        }
    }

    public virtual IEnumerator Render()
    {
        // An inactive or animating window skips rendering, and OnRenderFinished does not fire.
        if (!IsPrepared())
            yield break;
        if (MainUI.mainUI != null)
        {
            ThreadSyncher.Pause = true;
        }
        isRendering = true;
        yield return StartCoroutine(RenderTask());
        isRendering = false;
        if (MainUI.mainUI != null)
        {
            ThreadSyncher.Pause = false;
        }
        if (OnRenderFinished != null)
        {
            OnRenderFinished();
            OnRenderFinished = null;
        }
        if (GetComponent<Animation>() != null && GetComponent<Animation>().GetClip("Breath") != null)
            GetComponent<Animation>().Play("Breath");
    }

    protected virtual IEnumerator RenderTask()
    {
        yield break;
    }

    public void OnAnimationFinished()
    {
        animating = false;
        StartCoroutine(AnimationFinishedTask());
    }

    IEnumerator AnimationFinishedTask()
    {
        // The delegate fires only after Render's coroutine completes, including when Render exits
        // early.
        yield return StartCoroutine(Render());
        //Now animation done, render window datas also done and then execute callback
        if (onAnimationFinishedDelegate != null)
        {
            onAnimationFinishedDelegate();
            onAnimationFinishedDelegate = null;
        }
    }
}
