/*
 * Colours a button's label outline and a list of widgets according to whether the sibling
 * UIImageButton is held on its pressed sprite. Awake maps the button's normal and pressed sprite
 * names to outline colours and subscribes to StateChanged. OnStateChanged, also run from OnEnable,
 * then applies either the select colours or the normal colours.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
[RequireComponent(typeof(UIImageButton))]
[AddComponentMenu("NGUI/UI/Image Button")]
public class UIImageButtonEffectColor : MonoBehaviour
{
    /// <summary>
    /// Sprite names recognised by TryGetColor.
    /// </summary>
    private const string BTN_ChangeTeam = "BTN_ChangeTeam";
    private const string BTN_ChangeTeam2 = "BTN_ChangeTeam2";
    private const string BTN_opin = "BTN_opin";
    private const string BTN_opin2 = "BTN_opin2";
    private const string BTN_tab = "BTN_tab";
    private const string BTN_Tab_selected = "BTN_Tab_selected";
    private const string BTN_tab_Legend = "BTN_tab_Legend";
    private const string BTN_Tab_Legend_selected = "BTN_Tab_Legend_selected";

    private static readonly Color TeamNormal = new Color(0, 0.39215687f, 0);
    private static readonly Color TeamSelect = new Color(0.54901963f, 0.33333334f, 0);
    private static readonly Color OpinNormal = new Color(0.15686275f, 0.15686275f, 0.15686275f);
    private static readonly Color OpinSelect = new Color(0.54901963f, 0.33333334f, 0);
    private static readonly Color TabNormal = new Color(0.15686275f, 0.15686275f, 0.15686275f);
    private static readonly Color TabSelect = new Color(0.47058824f, 0.27450982f, 0);
    private static readonly Color LegendNormal = new Color(0.15686275f, 0.15686275f, 0.15686275f);
    private static readonly Color LegendSelect = new Color(1, 0.47058824f, 0);

    public UIWidget[] clrWidgets;
    public Color colorNormal = Color.white;
    public Color colorSelect = Color.white;

    private UIImageButton imageButton;
    private UILabel label;

    private Color normalColor;
    private Color selectColor;
    /// <summary>
    /// True when the pressed sprite has a known colour; only then does the label outline change
    /// colour with state.
    /// </summary>
    private bool followColor;

    public void Awake()
    {
        label = gameObject.GetComponentInChildren<UILabel>();
        // Without a child label, the button is neither looked up nor subscribed, so IsPressed
        // stays false and clrWidgets only receive colorNormal, through OnEnable.
        if (label == null)
        {
            return;
        }
        imageButton = gameObject.GetComponent<UIImageButton>();
        imageButton.StateChanged += OnStateChanged;

        Color color;
        // The normal sprite decides whether to add the outline and gives the unpressed outline
        // colour, white for any other name.
        bool followNormal = TryGetColor(imageButton.normalSprite, out color);
        normalColor = color;
        followColor = TryGetColor(imageButton.pressedSprite, out color);
        if (followColor)
            selectColor = color;

        // Either known sprite turns on an outline at distance one.
        if (followColor || followNormal)
        {
            label.effectStyle = UILabel.Effect.Outline;
            label.effectDistance = Vector2.one;
        }
    }

    /// <summary>
    /// Gives true and the mapped colour for one of the eight known names, and false with white for
    /// any other name, including null.
    /// </summary>
    private static bool TryGetColor(string spriteName, out Color color)
    {
        switch (spriteName)
        {
            case BTN_ChangeTeam:
                color = TeamNormal;
                break;
            case BTN_opin:
                color = OpinNormal;
                break;
            case BTN_tab:
                color = TabNormal;
                break;
            case BTN_tab_Legend:
                color = LegendNormal;
                break;
            case BTN_ChangeTeam2:
                color = TeamSelect;
                break;
            case BTN_opin2:
                color = OpinSelect;
                break;
            case BTN_Tab_selected:
                color = TabSelect;
                break;
            case BTN_Tab_Legend_selected:
                color = LegendSelect;
                break;
            default:
                color = Color.white;
                return false;
        }
        return true;
    }

    public void OnEnable()
    {
        OnStateChanged(gameObject);
    }

    /// <summary>
    /// False before Awake has found the button.
    /// </summary>
    bool IsPressed
    {
        get
        {
            return imageButton != null && imageButton.holdPressed && imageButton.target.spriteName == imageButton.pressedSprite;
        }
    }

    private static Dictionary<string, int> bf = null;

    private void OnStateChanged(GameObject sender)
    {
        if (followColor && label != null)
        {
            label.effectColor = IsPressed ? selectColor : normalColor;
        }
        if (clrWidgets != null)
        {
            // The widgets follow IsPressed even when followColor is false and the label outline
            // stays unchanged.
            Color clr = IsPressed ? colorSelect : colorNormal;
            for (int i = 0; i < clrWidgets.Length; i++)
            {
                clrWidgets[i].color = clr;
            }
        }
    }
}
