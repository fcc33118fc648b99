using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stack of shown panels: Show fades a panel in on top, Close fades the top one out and then
/// raises onAnimationHide with its object. After a fade the object is left active; the listener
/// hides it.
/// </summary>
public static class UIWindow
{
    public const float Duration = 0.2f;

    /// <summary>
    /// Raised once a closed panel has finished fading out. After a fade it never fires inside Close
    /// itself, so a listener may show the next panel without being undone by the caller of Close.
    /// </summary>
    public static event Action<GameObject> onAnimationHide;

    private static readonly List<UIPanel> mHistory = new List<UIPanel>();

    public static void Show(UIPanel window)
    {
        if (window == null)
        {
            return;
        }

        // A panel shown again moves to the top instead of being stacked twice.
        mHistory.Remove(window);
        mHistory.Add(window);

        GameObject go = window.gameObject;
        NGUITools.SetActive(go, true);

        TweenAlpha tweener = TweenAlpha.Begin(go, Duration, 0f, 1f);
        // A fade-out still running from an earlier Close must not report this panel as hidden.
        tweener.onFinished -= OnHidden;
    }

    /// <summary>
    /// Closes the top panel. With immediate set the panel is hidden at once and onAnimationHide is
    /// raised before Close returns; otherwise it fades out over Duration first.
    /// </summary>
    public static void Close(bool immediate)
    {
        // Destroyed panels compare equal to null and are dropped from the top first.
        while (mHistory.Count > 0 && mHistory[mHistory.Count - 1] == null)
        {
            mHistory.RemoveAt(mHistory.Count - 1);
        }

        if (mHistory.Count == 0)
        {
            return;
        }

        UIPanel window = mHistory[mHistory.Count - 1];
        mHistory.RemoveAt(mHistory.Count - 1);
        GameObject go = window.gameObject;

        if (immediate)
        {
            NGUITools.SetActive(go, false);
            if (onAnimationHide != null)
            {
                onAnimationHide(go);
            }
            return;
        }

        TweenAlpha tweener = TweenAlpha.Begin(go, Duration, 1f, 0f);
        tweener.onFinished -= OnHidden;
        tweener.onFinished += OnHidden;
    }

    private static void OnHidden(UITweener tweener)
    {
        tweener.onFinished -= OnHidden;

        if (onAnimationHide != null)
        {
            onAnimationHide(tweener.gameObject);
        }
    }
}
