/*
 * Lays out the child transforms of this object on a grid of cellWidth by cellHeight cells and,
 * when cellAligned is set, snaps the enclosing UIDraggablePanel so that whole cells line up with
 * the panel's original position. Awake finds the draggable panel among the parents. Start enables
 * layout and hooks drag start and drag finish, which first measure and then snap to curIndex.
 * scrollPanelTo jumps to an index and ScrollSmooth glides there, and dragNewContentAround receives
 * the index after each snap or glide. Layout calls made before Start only set repositionNow, which
 * Update turns into a Reposition.
 */
using System;
using System.Collections;
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Grid")]
[ExecuteInEditMode]
public class UIGrid : MonoBehaviour
{
    /// <summary>
    /// Seconds each item tween lasts, and also the per-child step of the tween delay.
    /// </summary>
    protected const float tweenInterval = 0.2f;
    public enum AnimationType
    {
        NO_ANIM,
        Position,
        Scale,
        Bounce,
        MoveInAndScaleOut,
        JustFadeIn,
    }

    /// <summary>
    /// Read by the next Reposition, which plays it once and resets it to NO_ANIM. Position slides
    /// items in, and every other value except NO_ANIM plays the scale-in tween.
    /// </summary>
    [HideInInspector]
    public AnimationType animationType = AnimationType.NO_ANIM;

    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;

    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement;
    public bool cellAligned = false;
    /// <summary>
    /// Number of whole cells across the clipped view. Start computes it only for a cellAligned
    /// horizontal grid; otherwise it stays 1. It is subtracted when clamping the horizontal index.
    /// </summary>
    int cellsInPanel = 1;
    /// <summary>
    /// Zero puts every item on a single line; otherwise this is the number of items placed before
    /// wrapping to the next line.
    /// </summary>
    public int maxPerLine = 0;
    public bool repositionNow = false;
    /// <summary>
    /// Child index after which InsetGap opens a gap; -1 means no gap, and OnDisable resets it to
    /// that value.
    /// </summary>
    public int lastSelectedChild = -1;
    protected bool mStarted = false;

    private UIDraggablePanel drag;

    public Action<int> dragNewContentAround;

    /// <summary>
    /// Cell the panel is aligned to, measured from drag.originalPos.
    /// </summary>
    private int curIndex;

    public int CurIndex
    {
        get
        {
            return this.curIndex;
        }
    }

    /// <summary>
    /// Highest start index that still fills the view, e.g. 10 children with 3 cells in view gives
    /// 7.
    /// </summary>
    public int MaxIndex
    {
        get
        {
            return transform.childCount - cellsInPanel;
        }
    }

    /// <summary>
    /// Set by the first OnDragStart and cleared by AlignDragPanel, so the starting index is
    /// measured once per drag.
    /// </summary>
    private bool draged = false;

    /// <summary>
    /// True while SmoothingTask runs; ScrollSmooth ignores calls while it is set.
    /// </summary>
    private bool smoothing = false;

    /// <summary>
    /// Start, Reposition and the alignment code use drag without a null check, so a
    /// UIDraggablePanel must exist among the parents.
    /// </summary>
    private void Awake()
    {
        if (drag == null)
        {
            drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        }
    }

    void Start()
    {
        mStarted = true;
        Reposition();
        if (cellAligned)
        {
            if (arrangement == Arrangement.Horizontal)
            {
                // A 650 wide clip range with cellWidth 200 gives floor(3.25) = 3 cells.
                cellsInPanel = Mathf.FloorToInt(drag.panel.clipRange.z / cellWidth);
            }
            drag.onDragStart += OnDragStart;
            drag.onDragFinished += AlignDragPanel;
        }
    }

    /// <summary>
    /// Converts the panel's current offset from its original position into the nearest cell index,
    /// before the drag moves it further.
    /// </summary>
    private void OnDragStart()
    {
        if (this.draged == true) return;

        this.draged = true;

        Transform drage_t = drag.gameObject.transform;
        Vector3 localPos = drage_t.localPosition;
        Vector3 originalPos = drag.originalPos;
        Vector3 posOffset = new Vector3(localPos.x - originalPos.x, localPos.y - originalPos.y, 0);

        if (arrangement == Arrangement.Horizontal)
        {
            int iStep;
            // Adding half a cell before truncating rounds to the nearest cell. With cellWidth 200
            // and the panel 330 left of its origin, (330 + 100) / 200 = 2.15 gives index 2.
            iStep = (int)((-posOffset.x + 0.5f * cellWidth) / cellWidth);

            // Horizontal indices are clamped to MaxIndex, so the last page stays full. The
            // vertical branch below clamps to the last child instead.
            if (iStep < 0)
                iStep = 0;
            else if (iStep > transform.childCount - cellsInPanel)
                iStep = transform.childCount - cellsInPanel;

            this.curIndex = iStep;
        }
        else
        {
            int iStep;
            // Rows lie at positive y offsets, so the y offset is used without negation, with the
            // same half-cell rounding.
            iStep = (int)((posOffset.y + 0.5f * cellHeight) / cellHeight);

            if (iStep < 0)
                iStep = 0;
            else if (iStep >= transform.childCount)
                iStep = transform.childCount - 1;

            this.curIndex = iStep;
        }
    }

    /// <summary>
    /// scroll panel to index item
    /// </summary>
    /// <param name="index">index of item to scroll</param>
    public void scrollPanelTo(int index)
    {
        if (drag == null)
        {
            drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        }
        this.curIndex = index;
        int tmpIndex = maxPerLine > 1 ? index / maxPerLine : index;
        if (arrangement == Arrangement.Horizontal)
        {
            // The move is the target (origin minus tmpIndex cells) minus the current position, so
            // the panel lands there whatever its previous offset. The index is not clamped.
            drag.MoveRelative(new Vector3(-tmpIndex * cellWidth + drag.originalPos.x - drag.transform.localPosition.x, 0));
        }
        else
        {
            drag.MoveRelative(new Vector3(0, tmpIndex * cellHeight + drag.originalPos.y - drag.transform.localPosition.y));
        }
    }

    public void OnDisable()
    {
        // Clearing the flag keeps a later ScrollSmooth from being ignored, and the panel is then
        // snapped to curIndex.
        if (smoothing)
        {
            smoothing = false;            
            AlignDragPanel();
        }
        this.lastSelectedChild = -1;
    }

    /// <summary>
    /// scroll panel to index item with animation
    /// </summary>
    /// <param name="index">index of item to scroll</param>
    public void ScrollSmooth(int index)
    {
        if(smoothing)
            return;
        // Here index counts whole cells without dividing by maxPerLine, and the offset is fixed
        // when the glide starts.
        this.curIndex = index;
        if (Arrangement.Horizontal == arrangement)
        {
            StartCoroutine(SmoothingTask(new Vector3(-index * cellWidth + drag.originalPos.x - drag.transform.localPosition.x, 0)));
        }
        else
        {
            StartCoroutine(SmoothingTask(new Vector3(0, index * cellHeight + drag.originalPos.y - drag.transform.localPosition.y)));
        }
    }

    /// <summary>
    /// Moves the panel by offset over about time seconds at constant speed, one slice per frame.
    /// </summary>
    private IEnumerator SmoothingTask(Vector3 offset, float time = 0.3f)
    {
        smoothing = true;
        Vector3 step = offset / time;
        Vector3 moved = Vector3.zero;
        while (time > 0)
        {
            yield return 0;
            time -= Time.deltaTime;
            Vector3 tmp = step * Time.deltaTime;
            drag.MoveRelative(tmp);
            moved += tmp;
        }
        // The last frame can push time below zero and overshoot, so adding offset minus moved
        // makes the total move exactly offset.
        drag.MoveRelative(offset - moved);
        if (this.dragNewContentAround != null)
        {
            this.dragNewContentAround(this.curIndex);
        }
        smoothing = false;
    }

    private void AlignDragPanel()
    {
        this.draged = false;
        Transform drage_t = drag.gameObject.transform;
        Vector3 localPos = drage_t.localPosition;
        Vector3 originalPos = drag.originalPos;
        Vector3 posOffset = new Vector3(localPos.x - originalPos.x, localPos.y - originalPos.y, 0);

        if (arrangement == Arrangement.Horizontal)
        {
            float targetX = -this.curIndex * cellWidth + originalPos.x;
            float xOffset = targetX - localPos.x;
            // A drag of more than an eighth of a cell moves one cell in that direction. With
            // cellWidth 200, curIndex 2 and origin x 0, the target is -400. A panel at -440 gives
            // an xOffset of 40, which exceeds 25, so curIndex becomes 3. Longer drags still move
            // only one cell.
            if (Mathf.Abs(xOffset) > cellWidth / 8)
            {
                if (xOffset > 0.0f)
                {
                    this.curIndex++;
                }
                else
                {
                    this.curIndex--;
                }
            }

            if (this.curIndex < 0)
                this.curIndex = 0;
            else if (this.curIndex > transform.childCount - cellsInPanel)
                this.curIndex = transform.childCount - cellsInPanel;
            posOffset.x = -this.curIndex * cellWidth;
        }
        else
        {
            float targetY = this.curIndex * cellHeight + originalPos.y;
            float yOffset = targetY - localPos.y;
            // The signs are reversed from the horizontal case because rows lie at positive y
            // offsets.
            if (Mathf.Abs(yOffset) > cellHeight / 8)
            {
                if (yOffset > 0.0f)
                {
                    this.curIndex--;
                }
                else
                {
                    this.curIndex++;
                }
            }

            if (this.curIndex < 0)
                this.curIndex = 0;
            else if (this.curIndex >= transform.childCount)
                this.curIndex = transform.childCount - 1;
            posOffset.y = this.curIndex * cellHeight;
        }
        drag.ClearMove();
        // The spring target is the original position plus the chosen cell's offset.
        SpringPanel.Begin(drag.gameObject, new Vector3(posOffset.x + originalPos.x, posOffset.y + originalPos.y, 0), 13f);
        if (this.dragNewContentAround != null)
        {
            this.dragNewContentAround(this.curIndex);
        }
    }

    void Update()
    {
        // Because the class is ExecuteInEditMode, this also runs in the editor, so setting
        // repositionNow in the inspector lays out on the next frame.
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    /// <summary>
    /// Compares children by name using string.Compare, which is culture-sensitive.
    /// </summary>
    public static int SortByName(Transform a, Transform b)
    {
        return string.Compare(a.name, b.name);
    }

    /// <summary>
    /// Counts the cells the clipped view touches, rounding up with a small tolerance. A 650 wide
    /// view with 200 wide cells gives (650 + 199.99) / 200, truncated to 4, while exactly 600 gives
    /// 3.
    /// </summary>
    public int AnimatItemCount
    {
        get
        {
            if (this.arrangement == Arrangement.Horizontal)
            {
                return (int)((drag.panel.clipRange.z + cellWidth - 0.01f) / cellWidth);
            }
            else
            {
                return (int)((drag.panel.clipRange.w + cellHeight - 0.01f) / cellHeight);
            }
        }
    }
    /// <summary>
    /// Reposition all widget
    /// </summary>

    public virtual void Reposition()
    {
        if (!mStarted)
        {
            repositionNow = true;
            return;
        }

        Transform myTrans = transform;

        // row advances along x for Horizontal and along y for Vertical, and column counts places
        // within a line. With maxPerLine 3, Horizontal gives (0,0), (0,-h), (0,-2h), (w,0), while
        // Vertical gives (0,0), (w,0), (2w,0), (0,-h).
        int row = 0;
        int column = 0;
        int animCount = 0;
        if (animationType != AnimationType.NO_ANIM)
        {
            // With animCount at the child count, every placed child animates. Skipped children
            // still raise i, and so lengthen the delays.
            animCount = myTrans.childCount;
        }
        // Start offset for the Position animation: one cell left for Vertical, one cell down for
        // Horizontal.
        Vector3 insetPacing = arrangement == Arrangement.Vertical ? new Vector3(cellWidth, 0, 0) : new Vector3(0, cellHeight, 0);
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!NGUITools.GetActive(t.gameObject) && hideInactive) continue;
            // Keeps each child's own z depth through layout.
            float orgZpos = t.localPosition.z;

            Vector3 targetPos = arrangement == Arrangement.Horizontal ?
                new Vector3(cellWidth * row, -cellHeight * column, orgZpos) :
                new Vector3(cellWidth * column, -cellHeight * row, orgZpos);
            if (animCount > 0)
            {
                --animCount;
                if (animationType == AnimationType.Position)
                {
                    t.transform.localPosition = targetPos - insetPacing;
                    TweenPosition tp = TweenPosition.Begin(t.gameObject, tweenInterval, targetPos);
                    // The third child starts after 0.4 seconds.
                    tp.delay = i * tweenInterval;
                }
                else
                {
                    t.localPosition = targetPos;
                    // Items start with zero width and grow to full scale.
                    t.localScale = new Vector3(0, 1, 1);
                    TweenScale tp = TweenScale.Begin(t.gameObject, tweenInterval, Vector3.one);
                    tp.delay = i * tweenInterval;
                }
            }
            else
            {
                t.localPosition = targetPos;
            }
            if (maxPerLine == 0)
            {
                row++;
            }
            else if (++column == maxPerLine)
            {
                row++;
                column = 0;
            }
        }
        animationType = AnimationType.NO_ANIM;
        drag.UpdateScrollbars(true);
    }

    /// <summary>
    /// Places only the last child, using its child index as its cell, so earlier children need not
    /// move. Every earlier child counts as a filled cell, whether active or not.
    /// </summary>
    public virtual void RepositionOne(AnimationType type)
    {
        if (!mStarted)
        {
            repositionNow = true;
            return;
        }
        Transform myTrans = transform;
        if (myTrans.childCount> 0)
        {
            int tmpIndex = myTrans.childCount-1;
            Transform t = myTrans.GetChild(tmpIndex);

            int row = 0;
            int column = 0;
            if (arrangement == Arrangement.Vertical)
            {
                //垂直方向
                if (maxPerLine < 2)
                {
                    column = tmpIndex;
                }
                else
                {
                    // With maxPerLine 3 and index 4, this gives row 1 and column 1, the same cell
                    // Reposition gives.
                    row = tmpIndex % maxPerLine;
                    column = tmpIndex / maxPerLine;
                }
            }
            else
            {
                //水平方向
                if (maxPerLine < 2)
                {
                    row = tmpIndex;
                }
                else
                {
                    row = tmpIndex / maxPerLine;
                    column = tmpIndex % maxPerLine;
                }
            }
            Vector3 insetPacing = arrangement == Arrangement.Vertical ? new Vector3(cellWidth, 0, 0) : new Vector3(0, cellHeight, 0);
            // row and column already hold the x and y cell counts for both arrangements, so one
            // formula serves both.
            Vector3 targetPos = new Vector3(cellWidth * row, -cellHeight * column, t.localPosition.z);
            if (type == AnimationType.Position)
            {
                t.transform.localPosition = targetPos - insetPacing;
                TweenPosition tp = TweenPosition.Begin(t.gameObject, tweenInterval, targetPos);
                // With tmpIndex 5, the tween starts after 1 second.
                tp.delay = tmpIndex * tweenInterval;
            }
            else if (type == AnimationType.Scale)
            {
                t.localPosition = targetPos;
                t.localScale = new Vector3(0, 1, 1);
                TweenScale tp = TweenScale.Begin(t.gameObject, tweenInterval, Vector3.one);
                tp.delay = tmpIndex * tweenInterval;
            }
            else
            {
                t.localPosition = targetPos;
            }
            drag.UpdateScrollbars(true);
        }
    }

    /// <summary>
    /// Lays out like Reposition, without animation, then shifts each child after lastSelectedChild
    /// by w to the right (Horizontal) or by h down (Vertical). With lastSelectedChild 2, children 3
    /// onward move.
    /// </summary>
    public virtual void InsetGap(float w, float h)
    {
        if (!mStarted)
        {
            repositionNow = true;
            return;
        }
        Transform myTrans = transform;

        int row = 0;
        int column = 0;
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!NGUITools.GetActive(t.gameObject) && hideInactive) continue;
            float orgZpos = t.localPosition.z;

            Vector3 targetPos = arrangement == Arrangement.Horizontal ?
                new Vector3(cellWidth * row, -cellHeight * column, orgZpos) :
                new Vector3(cellWidth * column, -cellHeight * row, orgZpos);

            if (-1 < lastSelectedChild && lastSelectedChild < i)
            {
                if (arrangement == Arrangement.Horizontal)
                {
                    targetPos += Vector3.right * w;
                }
                else
                {
                    targetPos += Vector3.down * h;
                }
            }


            t.localPosition = targetPos;
            if (maxPerLine == 0)
            {
                row++;
            }
            else if (++column == maxPerLine)
            {
                row++;
                column = 0;
            }
        }

        drag.UpdateScrollbars(true);
    }
}
