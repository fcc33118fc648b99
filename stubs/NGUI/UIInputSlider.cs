// Stand-in for the NGUI user-interface plug-in: UIInput (a text field whose label shows the text or the default text) and UISlider (a 0..1 value bar).
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;
    public Color activeColor = Color.white;

    string mText = "";
    string mDefaultText = "";
    Color mDefaultColor = Color.white;
    bool mDoInit = true;

    protected void Init()
    {
        if (mDoInit)
        {
            mDoInit = false;
            if (label == null) label = GetComponentInChildren<UILabel>();
            if (label != null)
            {
                mDefaultText = label.text;
                mDefaultColor = label.color;
                label.supportEncoding = false;
            }
        }
    }

    /// <summary>Text shown while nothing is typed.</summary>
    public string defaultText
    {
        get { Init(); return mDefaultText; }
        set
        {
            Init();
            if (label != null && label.text == mDefaultText) label.text = value;
            mDefaultText = value;
        }
    }

    /// <summary>The typed text (empty at first); the label shows it, or the default text when it is empty.</summary>
    public string text
    {
        get { Init(); return mText; }
        set
        {
            Init();
            mText = value ?? "";
            if (label != null)
            {
                string shown = string.IsNullOrEmpty(mText) ? mDefaultText : mText;
                label.supportEncoding = false;
                label.text = shown;
                label.color = (shown != mDefaultText) ? activeColor : mDefaultColor;
            }
        }
    }
}

public class UISlider : IgnoreTimeScale
{
    public enum Direction
    {
        Horizontal,
        Vertical,
    }

    public delegate void OnValueChange(float val);

    /// <summary>The bar that grows with the value (its scale, or its fill when it is a filled sprite).</summary>
    public Transform foreground;
    public Direction direction = Direction.Horizontal;
    public OnValueChange onValueChange;

    /// <summary>Project additions: the range the value is held in (0..1 by default).</summary>
    public float minVal = 0f;
    public float maxVal = 1f;

    /// <summary>Project addition: offset of the particle effect that follows the bar's end (kept only).</summary>
    public Vector3 offsetParticle = Vector3.zero;

    [SerializeField] float rawValue = 1f;

    bool mInitDone = false;
    Vector3 mSize = Vector3.one;
    UISprite mFGFilled;
    float mFilledBackgroundSize = 1f;

    public float sliderValue
    {
        get { return rawValue; }
        set { Set(value, false); }
    }

    void Init()
    {
        mInitDone = true;
        if (foreground != null)
        {
            mSize = foreground.localScale;
            UISprite sprite = foreground.GetComponent<UISprite>();
            if (sprite != null && sprite.type == UISprite.Type.Filled) mFGFilled = sprite;
        }
    }

    /// <summary>Sets the value (held within minVal..maxVal); a change, or force, updates the bar and reports the value.</summary>
    public void Set(float input, bool force = false)
    {
        if (!mInitDone) Init();
        float val = Mathf.Clamp(input, minVal, maxVal);
        if (val < 0.001f && minVal <= 0f) val = 0f;

        float prevStep = sliderValue;
        rawValue = val;
        float nextStep = sliderValue;

        if (force || prevStep != nextStep)
        {
            if (mFGFilled != null)
            {
                mFGFilled.fillAmount = nextStep;
            }
            else if (foreground != null)
            {
                Vector3 scale = mSize;
                if (direction == Direction.Horizontal) scale.x *= nextStep; else scale.y *= nextStep;
                foreground.localScale = scale;
            }

            if (onValueChange != null) onValueChange(nextStep);
        }
    }

    /// <summary>Project addition: how much of the full length the bar's background covers (kept only; nothing is drawn).</summary>
    public void SetFilledBackGroundSize(float size)
    {
        mFilledBackgroundSize = size;
    }
}
