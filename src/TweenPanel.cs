/*
 * Plays a TweenTransform forward to show a panel and in reverse to hide it. Showing first
 * activates the object and reruns its child anchors; finishing in reverse deactivates it unless
 * NoHidden is set. TweenFinished fires only when a forward play completes.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(TweenTransform))]
public class TweenPanel : MonoBehaviour
{
    private UIAnchor[] anchors;
    private GameObject go;
    protected TweenTransform tween;

    protected bool updated;
    public float delay {
        get
        {
            // Falls back to 0.5 seconds when no tween is present.
            return tween != null ? tween.duration : 0.5f;
        }
    }

    public Action TweenFinished;

    public bool NoHidden { get; set; }

    protected virtual void Awake()
    {
        go = gameObject;
        tween = go.GetComponent<TweenTransform>();
        if(tween == null) tween = go.AddComponent<TweenTransform>();
        // Includes inactive children so anchors under hidden objects are also rerun on show.
        anchors = go.GetComponentsInChildren<UIAnchor>(true);
    }

    protected void OnDisable()
    {
        if( tween != null )
            tween.enabled = false;
    }

    public void Reset()
    {
        // Acts only when the tween is idle, jumping it to its finished state.
        if(tween == null || tween.enabled)
            return;
        tween.SetFinished();
    }

    public void Show(bool visible)
    {
        if (visible)
        {
            gameObject.SetActive(true);
            foreach (var anchor in anchors)
            {
                if(anchor != null)
                    anchor.Start();
            }
        }

        // A tween already running in the requested direction is left alone instead of being
        // restarted.
        if (tween == null || (tween.enabled && visible == tween.isForward))
        {
            return;
        }

        tween.onFinished += OnFinished;
        tween.Play(visible);
    }

    protected virtual void OnFinished(UITweener tweener)
    {
        if( tween.isForward && TweenFinished != null )
            TweenFinished();
        // The handler removes itself, so each play is handled once by the subscription made in
        // Show.
        tween.onFinished -= OnFinished;
        if( !NoHidden && !tween.isForward)
            gameObject.SetActive(false);
    }
}
