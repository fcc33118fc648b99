// Stand-in for the NGUI user-interface plug-in: UIAtlas and UIFont, the sprite-sheet and font assets widgets refer to (held by reference only).
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}

public class UIFont : MonoBehaviour
{
    /// <summary>Project additions: the two shared fonts set at start-up.</summary>
    public static UIFont myh;
    public static UIFont myh18;

    [SerializeField] Font mDynamicFont;
    [SerializeField] int mDynamicFontSize = 16;

    public Font dynamicFont
    {
        get { return mDynamicFont; }
        set { mDynamicFont = value; }
    }

    public int dynamicFontSize
    {
        get { return mDynamicFontSize; }
        set { mDynamicFontSize = value; }
    }

    /// <summary>Asks the dynamic font for the glyphs of the text; no glyphs are made here.</summary>
    public void PrecacheText(string text) { }

    /// <summary>Marks labels using this font for a rebuild after glyphs of the text changed; nothing to rebuild here.</summary>
    public void MarkAsDirty(string text) { }
}
