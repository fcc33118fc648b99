// Stand-in for the NGUI user-interface plug-in: UILabel, a text widget; keeps the text, font, effect and layout settings (nothing is drawn).
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
    }

    [SerializeField] string mText = "";
    [SerializeField] UIFont mFont;
    [SerializeField] int mMaxLineWidth = 0;
    [SerializeField] int mMaxLineCount = 0;
    [SerializeField] bool mEncoding = true;
    [SerializeField] Effect mEffectStyle = Effect.None;
    [SerializeField] Color mEffectColor = Color.black;
    [SerializeField] Vector2 mEffectDistance = Vector2.one;

    /// <summary>Project addition: second colour of the label's gradient (kept only).</summary>
    public Color footColor = Color.white;

    /// <summary>Project addition: sprite drawn behind the text (kept only).</summary>
    public UISprite background;

    /// <summary>Project addition: padding around the text inside <see cref="background"/>.</summary>
    public Vector2 borderSize = Vector2.zero;

    /// <summary>Project addition: whether the background follows the text size.</summary>
    public bool fixBackgroundSize = false;

    /// <summary>The text. Null is stored as an empty string, as NGUI does.</summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public UIFont font
    {
        get { return mFont; }
        set { mFont = value; }
    }

    public int lineWidth
    {
        get { return mMaxLineWidth; }
        set { mMaxLineWidth = value; }
    }

    public int maxLineCount
    {
        get { return mMaxLineCount; }
        set { mMaxLineCount = value; }
    }

    public bool supportEncoding
    {
        get { return mEncoding; }
        set { mEncoding = value; }
    }

    public Effect effectStyle
    {
        get { return mEffectStyle; }
        set { mEffectStyle = value; }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set { mEffectColor = value; }
    }

    public Vector2 effectDistance
    {
        get { return mEffectDistance; }
        set { mEffectDistance = value; }
    }

    /// <summary>
    /// Printed size in font-size units. Nothing is measured here: each character counts as half an em
    /// and each line as one em (lines split at '\n' only).
    /// </summary>
    public override Vector2 relativeSize
    {
        get
        {
            if (string.IsNullOrEmpty(mText)) return Vector2.one;
            string[] lines = mText.Split('\n');
            int longest = 0;
            foreach (string l in lines) if (l.Length > longest) longest = l.Length;
            return new Vector2(Mathf.Max(1f, longest * 0.5f), lines.Length);
        }
    }

    /// <summary>Rebuilds the printed text; there is nothing to rebuild without drawing.</summary>
    public void ProcessText() { }
}
