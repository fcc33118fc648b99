// Stand-in for the NGUI user-interface plug-in: UIWidget, the base of every drawn element; keeps colour, alpha, depth, pivot and its panel (nothing is drawn).
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mDepth = 0;

    protected Transform mTrans;
    protected GameObject mGo;
    protected UIPanel mPanel;

    /// <summary>Project addition: widgets marked so are left out of layout calculations.</summary>
    public bool ignoreCaculate = false;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public float alpha
    {
        get { return mColor.a; }
        set { Color c = mColor; c.a = value; color = c; }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public GameObject cachedGameObject
    {
        get { if (mGo == null) mGo = gameObject; return mGo; }
    }

    public Transform cachedTransform
    {
        get { if (mTrans == null) mTrans = transform; return mTrans; }
    }

    /// <summary>The panel this widget belongs to: the nearest UIPanel up the hierarchy unless set.</summary>
    public UIPanel panel
    {
        get { if (mPanel == null) mPanel = FindPanel(); return mPanel; }
        set { mPanel = value; }
    }

    /// <summary>Size in the widget's own units (its transform scale gives pixels). One unit square by default.</summary>
    public virtual Vector2 relativeSize { get { return Vector2.one; } }

    /// <summary>Offset of the widget's top-left corner from its pivot, in relative units (NGUI's convention).</summary>
    public Vector2 pivotOffset
    {
        get
        {
            Vector2 v = Vector2.zero;
            if (mPivot == Pivot.Top || mPivot == Pivot.Center || mPivot == Pivot.Bottom) v.x = -0.5f;
            else if (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) v.x = -1f;
            if (mPivot == Pivot.Left || mPivot == Pivot.Center || mPivot == Pivot.Right) v.y = 0.5f;
            else if (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) v.y = 1f;
            return v;
        }
    }

    /// <summary>Re-finds the panel after the widget was moved under another parent.</summary>
    public void ParentHasChanged()
    {
        UIPanel p = FindPanel();
        if (mPanel != p)
        {
            if (mPanel != null) mPanel.RemoveWidget(this);
            mPanel = p;
            if (mPanel != null) mPanel.AddWidget(this);
        }
    }

    public virtual void MakePixelPerfect() { }

    UIPanel FindPanel()
    {
        Transform t = transform;
        while (t != null)
        {
            UIPanel p = t.GetComponent<UIPanel>();
            if (p != null) return p;
            t = t.parent;
        }
        return null;
    }
}
