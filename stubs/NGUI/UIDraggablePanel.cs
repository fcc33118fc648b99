// Stand-in for the NGUI user-interface plug-in: UIDraggablePanel and SpringPanel, the scrolled panel and its spring move; content moves by shifting the panel and its clipping window the opposite way.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIDraggablePanel : IgnoreTimeScale
{
    public delegate void OnDragFinished();

    /// <summary>Axes the content may move along (1 = free, 0 = fixed).</summary>
    public Vector3 scale = Vector3.one;
    public bool restrictWithinPanel = true;
    public bool repositionClipping = false;

    public OnDragFinished onDragFinished;

    /// <summary>Project addition: called when a drag starts.</summary>
    public OnDragFinished onDragStart;

    /// <summary>Project addition: while set, the panel ignores drags.</summary>
    public bool paused = false;

    UIPanel mPanel;
    Vector3 mMomentum = Vector3.zero;
    bool mCalculatedBounds = false;
    Bounds mBounds;
    bool mHaveOriginal = false;
    Vector3 mOriginalPos;
    bool mPauseOnEdge = false;

    public UIPanel panel
    {
        get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; }
    }

    /// <summary>Project addition: the panel's local position when it was first used.</summary>
    public Vector3 originalPos
    {
        get
        {
            if (!mHaveOriginal)
            {
                mHaveOriginal = true;
                mOriginalPos = transform.localPosition;
            }
            return mOriginalPos;
        }
    }

    /// <summary>Project addition: whether the content scrolls sideways.</summary>
    public bool IsHorizontally
    {
        get { return scale.x != 0f && scale.y == 0f; }
    }

    /// <summary>Bounds of the content in the panel's space.</summary>
    public Bounds bounds
    {
        get
        {
            if (!mCalculatedBounds)
            {
                mCalculatedBounds = true;
                mBounds = NGUIMath.CalculateRelativeWidgetBounds(transform, transform);
            }
            return mBounds;
        }
    }

    void Awake()
    {
        if (!mHaveOriginal)
        {
            mHaveOriginal = true;
            mOriginalPos = transform.localPosition;
        }
    }

    public void RefreshBounds() { mCalculatedBounds = false; }

    /// <summary>Project addition: forgets the content bounds so the next use measures again.</summary>
    public void ForceRefreshBounds() { mCalculatedBounds = false; }

    /// <summary>Project addition: stops any drift left from a drag.</summary>
    public void ClearMove() { mMomentum = Vector3.zero; }

    /// <summary>Project addition: whether the panel pauses when the content reaches an edge (kept only).</summary>
    public void ResetPauseOnEdge(bool pause) { mPauseOnEdge = pause; }

    /// <summary>Updates the scroll bars; there are none here.</summary>
    public void UpdateScrollbars(bool recalculateBounds)
    {
        if (recalculateBounds) mCalculatedBounds = false;
    }

    /// <summary>Moves the content by the amount: the panel moves with it and its clipping window the other way.</summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        Vector4 cr = panel.clipRange;
        cr.x -= relative.x;
        cr.y -= relative.y;
        panel.clipRange = cr;
    }

    /// <summary>How far the content must move to fit the clipping window (zero when it fits or nothing clips).</summary>
    Vector3 ConstrainOffset()
    {
        if (panel.clipping == UIDrawCall.Clipping.None) return Vector3.zero;
        Bounds b = bounds;
        Vector4 cr = panel.clipRange;
        float halfW = cr.z * 0.5f, halfH = cr.w * 0.5f;
        Vector2 min = new Vector2(cr.x - halfW, cr.y - halfH);
        Vector2 max = new Vector2(cr.x + halfW, cr.y + halfH);
        Vector3 offset = Vector3.zero;
        if (scale.x != 0f) offset.x = AxisOffset(b.min.x, b.max.x, min.x, max.x, true);
        if (scale.y != 0f) offset.y = AxisOffset(b.min.y, b.max.y, min.y, max.y, false);
        return offset;
    }

    // Content smaller than the window sticks to the left (x) or top (y) edge; larger content may not leave a gap.
    static float AxisOffset(float cMin, float cMax, float wMin, float wMax, bool isX)
    {
        if (cMax - cMin <= wMax - wMin) return isX ? wMin - cMin : wMax - cMax;
        if (cMin > wMin) return wMin - cMin;
        if (cMax < wMax) return wMax - cMax;
        return 0f;
    }

    /// <summary>Brings the content back inside the clipping window.</summary>
    public void EnsureInBounds()
    {
        Vector3 offset = ConstrainOffset();
        if (offset.sqrMagnitude > 0f) MoveRelative(offset);
    }

    /// <summary>Scrolls back to the start: the content's top-left corner at the window's top-left corner.</summary>
    public void ResetPosition()
    {
        mCalculatedBounds = false;
        mMomentum = Vector3.zero;
        if (panel.clipping == UIDrawCall.Clipping.None) return;
        Bounds b = bounds;
        Vector4 cr = panel.clipRange;
        Vector3 offset = Vector3.zero;
        if (scale.x != 0f) offset.x = (cr.x - cr.z * 0.5f) - b.min.x;
        if (scale.y != 0f) offset.y = (cr.y + cr.w * 0.5f) - b.max.y;
        MoveRelative(offset);
    }

    /// <summary>Project addition: scrolls to the end of the content (bottom, or right when horizontal) if it is larger than the window.</summary>
    public void ScrollToEnd()
    {
        mCalculatedBounds = false;
        mMomentum = Vector3.zero;
        if (panel.clipping == UIDrawCall.Clipping.None) return;
        Bounds b = bounds;
        Vector4 cr = panel.clipRange;
        Vector3 offset = Vector3.zero;
        if (IsHorizontally)
        {
            if (b.size.x > cr.z) offset.x = (cr.x + cr.z * 0.5f) - b.max.x;
        }
        else if (b.size.y > cr.w)
        {
            offset.y = (cr.y - cr.w * 0.5f) - b.min.y;
        }
        if (offset.sqrMagnitude > 0f) MoveRelative(offset);
    }
}

/// <summary>Springs a draggable panel to a target position over the frames.</summary>
[RequireComponent(typeof(UIPanel))]
public class SpringPanel : IgnoreTimeScale
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    UIPanel mPanel;
    UIDraggablePanel mDrag;

    void Start()
    {
        mPanel = GetComponent<UIPanel>();
        mDrag = GetComponent<UIDraggablePanel>();
    }

    void Update()
    {
        if (mPanel == null) Start();
        Transform trans = transform;
        Vector3 before = trans.localPosition;
        Vector3 after = NGUIMath.SpringLerp(before, target, strength, Time.deltaTime);
        if ((after - target).magnitude < 0.01f)
        {
            after = target;
            enabled = false;
            if (onFinished != null) onFinished();
        }
        trans.localPosition = after;

        Vector3 offset = after - before;
        if (mPanel != null)
        {
            Vector4 cr = mPanel.clipRange;
            cr.x -= offset.x;
            cr.y -= offset.y;
            mPanel.clipRange = cr;
        }
        if (mDrag != null) mDrag.UpdateScrollbars(false);
    }

    /// <summary>Starts (or retargets) the spring of the object's panel towards pos.</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}

/// <summary>Lays its children out in a grid of rows and columns by their widget bounds.</summary>
public class UITable : MonoBehaviour
{
    public enum Direction
    {
        Down,
        Up,
    }

    public int columns = 0;
    public Direction direction = Direction.Down;
    public Vector2 padding = Vector2.zero;
    public bool sorted = false;
    public bool hideInactive = true;

    /// <summary>Places the (active) children in name order if sorted, row by row, each cell as big as its row and column need.</summary>
    public void Reposition()
    {
        Transform myTrans = transform;
        System.Collections.Generic.List<Transform> children = new System.Collections.Generic.List<Transform>();
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform child = myTrans.GetChild(i);
            if (child && (!hideInactive || child.gameObject.activeSelf)) children.Add(child);
        }
        if (sorted) children.Sort(delegate(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); });
        if (children.Count == 0) return;

        int cols = columns > 0 ? columns : children.Count;
        int rows = (children.Count + cols - 1) / cols;
        Bounds[,] bounds = new Bounds[rows, cols];
        Bounds[] boundsRows = new Bounds[cols];
        Bounds[] boundsCols = new Bounds[rows];

        for (int i = 0; i < children.Count; ++i)
        {
            int x = i % cols, y = i / cols;
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(children[i], children[i]);
            Vector3 scale = children[i].localScale;
            b.min = Vector3.Scale(b.min, scale);
            b.max = Vector3.Scale(b.max, scale);
            bounds[y, x] = b;
            boundsRows[x].Encapsulate(b);
            boundsCols[y].Encapsulate(b);
        }

        float xOffset = 0f, yOffset = 0f;
        for (int i = 0; i < children.Count; ++i)
        {
            int x = i % cols, y = i / cols;
            if (x == 0) xOffset = 0f;
            Bounds b = bounds[y, x];
            Bounds br = boundsRows[x];
            Bounds bc = boundsCols[y];
            Vector3 pos = children[i].localPosition;
            pos.x = xOffset + b.extents.x - b.center.x + b.min.x - br.min.x + padding.x;
            if (direction == Direction.Down) pos.y = -(yOffset + b.extents.y + b.center.y) + (b.max.y - b.min.y - bc.max.y + bc.min.y) * 0.5f - padding.y;
            else pos.y = yOffset + b.extents.y - b.center.y + (b.max.y - b.min.y - bc.max.y + bc.min.y) * 0.5f - padding.y;
            children[i].localPosition = pos;
            xOffset += br.max.x - br.min.x + padding.x * 2f;
            if (x + 1 == cols) yOffset += bc.size.y + padding.y * 2f;
        }
    }
}
