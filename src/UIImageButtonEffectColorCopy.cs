/*
 * Applies the ControlEffectColor focus effect whenever the sibling UIImageButton becomes pressed
 * and removes it when released.
 */
using UnityEngine;

[RequireComponent(typeof(UIImageButton))]
public class UIImageButtonEffectColor : ControlEffectColor
{
    private UIImageButton imageButton;
    
    public override void Awake()
    {
        // Base setup runs first so Focus and UnFocus have what they use before press events
        // arrive.
        base.Awake();
        imageButton = gameObject.GetComponent<UIImageButton>();
        imageButton.onPressStateChanged += OnPressChanged;
    }

    private void OnPressChanged(GameObject sender)
    {
        if (imageButton.isPressed)
        {
            Focus();
        }
        else
        {
            UnFocus();
        }
    }
}
