using UnityEngine;

/// <summary>
/// Button that only reacts while its collider is enabled and grays out its widgets when disabled.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button")]
public class UIButton : UIButtonColor
{
    UIWidget[] widgets;

    /// <summary>
    /// A disabled button skips base enable so it keeps its grayed look.
    /// </summary>
    protected override void OnEnable()
    {
        if (isEnabled)
            base.OnEnable();
    }

    /// <summary>
    /// Empty so hovering never changes the colour.
    /// </summary>
    public override void OnHover(bool isOver)
    {
    }

    public override void OnPress(bool isPressed)
    {
        if (isEnabled) base.OnPress(isPressed);
    }

    /// <summary>
    /// Whether the collider is enabled and the widget can be interacted with.
    /// </summary>

    public bool isEnabled
    {
        get
        {
            // The button counts as enabled only when it has a collider and that collider is on.
            Collider col = collider;
            return col && col.enabled;
        }
        set
        {
            Collider col = collider;
            // Without a collider the setter does nothing, colour included.
            if (!col) return;

            col.enabled = value;
            UpdateColor(value);
        }
    }

    public override void Awake()
    {
        base.Awake();
        // Widgets are collected once in Awake; children added later are not recolored.
        widgets=GetComponentsInChildren<UIWidget>();
    }

    public void UpdateColor(bool shouldBeEnabled)
    {
        if(widgets ==null) return;
        if (shouldBeEnabled)
        {
            foreach (var widget in widgets)
            {
                widget.color = Color.white;
            }
        }
        else
        {
            foreach (var widget in widgets)
            {
                widget.color = Color.gray;
            }
        }

        if (label!=null)
            label.color = shouldBeEnabled ? labelColor : (labelColor * 0.5f);
    }
}
