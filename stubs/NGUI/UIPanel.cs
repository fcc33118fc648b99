// Stand-in for the NGUI user-interface plug-in: UIPanel, the container that clips and fades its widgets; keeps alpha, clipping and its widget list (nothing is drawn).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] Vector4 mClipRange = Vector4.zero;
    [SerializeField] Vector2 mClipSoftness = new Vector2(40f, 40f);

    BetterList<UIWidget> mWidgets = new BetterList<UIWidget>();

    /// <summary>When set, the panel does not rebuild its geometry (kept only).</summary>
    public bool disableRefreshing = false;

    /// <summary>Project addition: whether the panel centres its content (kept only).</summary>
    public bool forceCenter = false;

    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public UIDrawCall.Clipping clipping
    {
        get { return mClipping; }
        set { mClipping = value; }
    }

    /// <summary>Clipping rectangle: x, y = centre, z, w = width, height.</summary>
    public Vector4 clipRange
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    public Vector2 clipSoftness
    {
        get { return mClipSoftness; }
        set { mClipSoftness = value; }
    }

    /// <summary>Project addition: top edge of the clipping rectangle in the panel's space.</summary>
    public float maxY
    {
        get { return mClipRange.y + mClipRange.w * 0.5f; }
    }

    public void AddWidget(UIWidget w)
    {
        if (w != null && !mWidgets.Contains(w)) mWidgets.Add(w);
    }

    public void RemoveWidget(UIWidget w)
    {
        if (w != null) mWidgets.Remove(w);
    }

    /// <summary>Rebuilds every draw call; nothing is drawn here.</summary>
    public void Refresh() { }

    /// <summary>Sets the alpha of this panel and of every panel below it.</summary>
    public void SetAlphaRecursive(float val, bool rebuildList)
    {
        UIPanel[] panels = GetComponentsInChildren<UIPanel>(true);
        for (int i = 0; i < panels.Length; ++i) panels[i].alpha = val;
    }
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None,
        HardClip,
        AlphaClip,
        SoftClip,
    }

    /// <summary>Releases every draw call; there are none here.</summary>
    public static void Clear() { }
}
