using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Paged carousel over two item objects that swap roles: on a swipe one slides out while the other
/// slides in showing the next page. Unlike DynamicListCarousel it has no page indicator, and it
/// remembers the pages it has shown in index.
/// </summary>
public class ListCarousel : AbstractCarousel
{
    public float cellWidth = 0;
    public float cellHeight = 0;
    public float duration = 0.5f;

    public GameObject[] items;

    /// <summary>
    /// Pages activated since the last Clear, in order; the last one is the current page. Clearing
    /// it (done on disable too) makes the next SetActivePosition activate its page even if that
    /// page is already shown.
    /// </summary>
    public readonly List<int> index = new List<int>();

    public event Action<GameObject, GameObject, int> onActivePosition;
    public event Action<GameObject, int> onPreActivate;

    private int mItemCount = 0;
    private int curSolt = 0;
    private int nextPosition;

    protected TweenPosition mDisappear;
    protected TweenPosition mAppear;

    private int current
    {
        get { return index.Count > 0 ? index[index.Count - 1] : -1; }
    }

    public void Start()
    {
        // Only one of the two items is visible at rest.
        items[1].SetActive(false);
    }

    public void SetItemCount(int count)
    {
        mItemCount = count;
    }

    public virtual void OnDisable()
    {
        // Unfinished slides jump to their end, so the items are not left halfway.
        if (mAppear != null)
        {
            mAppear.Sample(1, true);
            NGUITools.Destroy(mAppear);
            mAppear = null;
        }

        if (mDisappear != null)
        {
            mDisappear.Sample(1, true);
            NGUITools.Destroy(mDisappear);
            mDisappear = null;
        }

        // Forgets the current page, so the next enable shows its first page afresh.
        index.Clear();
    }

    /// <summary>
    /// Positions outside [0, item count) and the page already current are ignored.
    /// </summary>
    public void SetActivePosition(int position, bool triggerActiveEvent = true)
    {
        if (position > mItemCount - 1 || position < 0)
        {
            return;
        }

        if (current == position)
        {
            return;
        }

        index.Add(position);

        // The other slot is the one that slid out; hide it now the swap is done.
        GameObject previous = items[1 - curSolt];
        if (previous != null)
        {
            NGUITools.SetActive(previous, false);
        }
        NGUITools.SetActive(items[curSolt], true);

        if (triggerActiveEvent && onActivePosition != null)
        {
            onActivePosition(previous, items[curSolt], position);
        }
    }

    protected override void OnSwipe(float swipeVelocity)
    {
        if (Mathf.Abs(swipeVelocity) < 0.1f)
        {
            return;
        }

        Swipe(swipeVelocity > 0);
    }

    /// <summary>
    /// Steps one page with wrap-around; horizontally next steps back, as in DynamicListCarousel.
    /// Ignored while a slide runs or with fewer than two pages.
    /// </summary>
    public void Swipe(bool next = true)
    {
        if (mAppear != null || mItemCount <= 1)
        {
            return;
        }

        int position = current < 0 ? 0 : current;
        bool forward = arrangement == Arrangement.Vertical ? next : !next;
        position = forward ? (position + 1) % mItemCount : (position + mItemCount - 1) % mItemCount;

        Vector3 deltaPos = new Vector3(arrangement == Arrangement.Horizontal ? cellWidth : 0, arrangement == Arrangement.Vertical ? cellHeight : 0, 0);
        deltaPos = next ? -deltaPos : deltaPos;

        GameObject dis = items[curSolt];
        curSolt = curSolt == 1 ? 0 : 1;
        GameObject app = items[curSolt];
        app.transform.localPosition = deltaPos;
        app.SetActive(true);

        nextPosition = position;

        mDisappear = TweenPosition.Begin(dis, duration, -deltaPos);
        mDisappear.method = UITweener.Method.Linear;

        mAppear = TweenPosition.Begin(app, duration, Vector3.zero);
        mAppear.method = UITweener.Method.Linear;
        mAppear.onFinished += TriggerActivePosition;

        if (onPreActivate != null)
        {
            onPreActivate(app, position);
        }
    }

    private void TriggerActivePosition(UITweener tweener)
    {
        SetActivePosition(nextPosition);

        // Clearing mAppear allows the next swipe.
        NGUITools.Destroy(mAppear);
        mAppear = null;
        mDisappear = null;
    }
}
