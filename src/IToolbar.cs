/*
 * Toolbar base that indexes child UIImageButtons by name and reacts to their press-state changes.
 * A press moves the selection to that button and clears the previous button's held state. A
 * release restores the held state of the selected button, then sends an "on" plus button-name
 * message through OnAction. Held state is applied only to buttons with holdPressed set. A press
 * made while a window animation plays is undone.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class IToolbar : MonoBehaviour
{
    [HideInInspector]
    public UIImageButton lastSelected = null;

    protected Dictionary<string, UIImageButton> ToolbarButtons = new Dictionary<string, UIImageButton>();
    public virtual void Awake()
    {
        var btns = gameObject.GetComponentsInChildren<UIImageButton>(true);
        foreach (UIImageButton btn in btns)
        {
            ToolbarButtons[btn.name] = btn;
            btn.onPressStateChanged += OnPressed;
        }
        lastSelected = null;
    }

    public UIImageButton GetButton(string btnName)
    {
        UIImageButton btn;
        // Returns null for unknown names; SetDefault then leaves lastSelected unchanged.
        return ToolbarButtons.TryGetValue(btnName, out btn) ? btn : null;
    }
    public virtual void OnAction(GameObject sender)
    {
        SendMessage("on" + sender.name, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void SetPressedState(string btnName)
    {
        UIImageButton btn;
        if (ToolbarButtons.TryGetValue(btnName, out btn))
        {
            if (btn != lastSelected && lastSelected != null)
            {
                SetSelectedState(lastSelected, false);
            }
            lastSelected = btn;
            SetSelectedState(btn, true);
        }
    }

    public static void SetSelectedState(UIImageButton btn, bool state)
    {
        // Buttons without holdPressed are left to their own press handling.
        if (!btn.holdPressed)
        {
            return;
        }
        btn.GetUILabel();
        btn.isPressed = state;
    }

    public virtual void OnPressed(GameObject sender)
    {
        UIImageButton btn = sender.GetComponent<UIImageButton>();

        if (btn.isPressed)
        {
            // While WindowMgr reports an animation, the press is reverted and lastSelected is not
            // changed.
            if (WindowMgr.isAnimationPlaying)
            {
                SetSelectedState(btn, false);
                return;
            }
            if (lastSelected == sender && btn.holdPressed)
            {
                return;
            }
            if (lastSelected != null)
            {
                SetSelectedState(lastSelected, false);
            }
            lastSelected = btn;
        }
        else
        {
            // The held look of the selected tab is restored before the action message goes out.
            if (lastSelected != null && lastSelected.holdPressed)
            {
                SetSelectedState(lastSelected, true);
            }

            OnAction(sender);
        }
    }

    public virtual void SetDefault(string btnName = "All")
    {
        var button = GetButton(btnName);
        if (lastSelected != null && lastSelected != button) // 打开新界面时取消老界面的active
        {
            lastSelected.isPressed = false;
        }

        if (button != null)
        {
            lastSelected = button;
            lastSelected.isPressed = true;
        }
    }
}
