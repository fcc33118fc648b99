// Stand-in for the NGUI user-interface plug-in: UISprite, an atlas-sprite widget; keeps atlas, sprite name, type and fill (nothing is drawn).
using UnityEngine;

public class UISprite : UIWidget
{
    public enum Type
    {
        Simple,
        Sliced,
        Tiled,
        Filled,
    }

    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;
    [SerializeField] Type mType = Type.Simple;
    [SerializeField] float mFillAmount = 1f;
    [SerializeField] bool mFillCenter = true;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public Type type
    {
        get { return mType; }
        set { mType = value; }
    }

    /// <summary>Filled part, 0 to 1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }

    public bool fillCenter
    {
        get { return mFillCenter; }
        set { mFillCenter = value; }
    }
}
