// Stand-in for the NGUI user-interface plug-in: UIButtonColor, UIButtonScale and UIImageButton, the button behaviours that react to hover/press messages.
using UnityEngine;

/// <summary>Tints the target widget on hover and press (the project's UIButton derives from it).</summary>
public class UIButtonColor : MonoBehaviour
{
    public GameObject tweenTarget;
    public Color hover = new Color(0.6f, 1f, 0.2f, 1f);
    public Color pressed = Color.gray;
    public float duration = 0.2f;

    protected Color mColor;
    protected bool mStarted = false;
    protected bool mHighlighted = false;

    /// <summary>Project addition: the label below the button and its colour at start.</summary>
    protected UILabel label;
    protected Color labelColor;

    void Start()
    {
        if (!mStarted) Init();
    }

    public virtual void Awake()
    {
        if (!mStarted) Init();
    }

    protected virtual void OnEnable()
    {
        if (mStarted && mHighlighted) OnHover(false);
    }

    protected virtual void OnDisable()
    {
        if (mStarted && tweenTarget != null)
        {
            TweenColor tc = tweenTarget.GetComponent<TweenColor>();
            if (tc != null)
            {
                tc.color = mColor;
                tc.enabled = false;
            }
        }
    }

    void Init()
    {
        mStarted = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        UIWidget widget = tweenTarget.GetComponent<UIWidget>();
        if (widget != null)
        {
            mColor = widget.color;
        }
        else
        {
            Renderer ren = tweenTarget.GetComponent<Renderer>();
            if (ren != null) mColor = ren.material.color;
            else
            {
                Light lt = tweenTarget.GetComponent<Light>();
                if (lt != null) mColor = lt.color;
                else enabled = false;
            }
        }
        label = GetComponentInChildren<UILabel>();
        if (label != null) labelColor = label.color;
    }

    public virtual void OnHover(bool isOver)
    {
        if (enabled)
        {
            if (!mStarted) Init();
            if (tweenTarget != null) TweenColor.Begin(tweenTarget, duration, isOver ? hover : mColor);
            mHighlighted = isOver;
        }
    }

    public virtual void OnPress(bool isPressed)
    {
        if (enabled)
        {
            if (!mStarted) Init();
            if (tweenTarget != null) TweenColor.Begin(tweenTarget, duration, isPressed ? pressed : (mHighlighted ? hover : mColor));
        }
    }
}

/// <summary>Scales the target on hover and press.</summary>
public class UIButtonScale : MonoBehaviour
{
    /// <summary>Project addition: told false when a scale tween starts and true when it has finished.</summary>
    public delegate void OnScale(bool finished);

    public Transform tweenTarget;
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    public float duration = 0.2f;

    public OnScale onScale;

    Vector3 mScale;
    bool mStarted = false;
    bool mHighlighted = false;

    void Start()
    {
        if (!mStarted)
        {
            mStarted = true;
            if (tweenTarget == null) tweenTarget = transform;
            mScale = tweenTarget.localScale;
        }
    }

    void OnEnable()
    {
        if (mStarted && mHighlighted) OnHover(false);
    }

    void OnDisable()
    {
        if (mStarted && tweenTarget != null)
        {
            TweenScale tc = tweenTarget.GetComponent<TweenScale>();
            if (tc != null)
            {
                tc.scale = mScale;
                tc.enabled = false;
            }
        }
    }

    public void OnPress(bool isPressed)
    {
        if (enabled)
        {
            if (!mStarted) Start();
            ScaleTo(isPressed ? Vector3.Scale(mScale, pressed) : (mHighlighted ? Vector3.Scale(mScale, hover) : mScale));
        }
    }

    public void OnHover(bool isOver)
    {
        if (enabled)
        {
            if (!mStarted) Start();
            ScaleTo(isOver ? Vector3.Scale(mScale, hover) : mScale);
            mHighlighted = isOver;
        }
    }

    void ScaleTo(Vector3 scale)
    {
        TweenScale tween = TweenScale.Begin(tweenTarget.gameObject, duration, scale);
        tween.method = UITweener.Method.EaseInOut;
        if (onScale != null)
        {
            onScale(false);
            tween.onFinished += ScaleFinished;
        }
    }

    void ScaleFinished(UITweener tween)
    {
        tween.onFinished -= ScaleFinished;
        if (onScale != null) onScale(true);
    }
}

/// <summary>
/// Swaps the target sprite for the normal/hover/pressed/disabled states. The project's version adds a held
/// "pressed" state (isPressed, holdPressed), a selected state and two change notifications.
/// </summary>
public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    /// <summary>Project addition: the button is a tab that keeps its pressed look while selected.</summary>
    public bool holdPressed = false;

    /// <summary>Project addition: the selected state is shown (pressed sprite) while isSelected is set.</summary>
    public bool openSelect = false;

    /// <summary>Project addition: called with the button's object whenever its look was updated.</summary>
    public UIEventListener.VoidDelegate StateChanged;

    /// <summary>Project addition: called with the button's object when a press or release changed isPressed.</summary>
    public UIEventListener.VoidDelegate onPressStateChanged;

    bool mPressed;
    bool mSelected;
    UILabel mLabel;

    public bool isEnabled
    {
        get
        {
            Collider col = collider;
            return col && col.enabled;
        }
        set
        {
            Collider col = collider;
            if (!col) return;
            if (col.enabled != value)
            {
                col.enabled = value;
                UpdateImage();
            }
        }
    }

    /// <summary>Project addition: whether the button shows (and counts as) pressed.</summary>
    public bool isPressed
    {
        get { return mPressed; }
        set
        {
            mPressed = value;
            UpdateImage();
        }
    }

    /// <summary>Project addition: whether the button is the selected one of its group.</summary>
    public bool isSelected
    {
        get { return mSelected; }
        set
        {
            mSelected = value;
            UpdateImage();
        }
    }

    /// <summary>Project addition: the label on or below the button.</summary>
    public UILabel GetUILabel()
    {
        if (mLabel == null) mLabel = GetComponentInChildren<UILabel>();
        return mLabel;
    }

    void Awake()
    {
        if (target == null) target = GetComponentInChildren<UISprite>();
    }

    void OnEnable()
    {
        UpdateImage();
    }

    /// <summary>Shows the sprite for the current state: disabled, pressed (or selected), else normal.</summary>
    public void UpdateImage()
    {
        if (target == null) target = GetComponentInChildren<UISprite>();
        if (target != null)
        {
            if (!isEnabled) target.spriteName = disabledSprite;
            else if (mPressed || (openSelect && mSelected)) target.spriteName = pressedSprite;
            else target.spriteName = normalSprite;
            target.MakePixelPerfect();
        }
        if (StateChanged != null) StateChanged(gameObject);
    }

    public void OnHover(bool isOver)
    {
        if (isEnabled && target != null && !mPressed && !(openSelect && mSelected))
        {
            target.spriteName = isOver ? hoverSprite : normalSprite;
            target.MakePixelPerfect();
        }
    }

    public void OnPress(bool pressed)
    {
        if (!isEnabled) return;
        isPressed = pressed;
        if (onPressStateChanged != null) onPressStateChanged(gameObject);
    }
}
