/*
 * Tab bar that gathers every child UIImageButton by name and keeps one of them, lastSelected,
 * shown as pressed. A click on a different tab switches the pressed tab and sends an "on" plus
 * button-name message to this object. Release events and SetPressed restore or set the pressed
 * look without sending that message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class ITabToolbar : MonoBehaviour
{
    protected UIImageButton lastSelected = null;
    protected readonly Dictionary<string, UIImageButton> buttons = new Dictionary<string, UIImageButton>();

    public virtual void Awake()
    {
        lastSelected = null;
        var btns = gameObject.GetComponentsInChildren<UIImageButton>(true);
        foreach (UIImageButton btn in btns)
        {
            // Buttons sharing a name overwrite each other here, so only the last one found is
            // reachable by SetPressed, though all of them get the listeners.
            buttons[btn.name] = btn;
            UIEventListener.Get(btn.gameObject).onPress += OnPressed;
            UIEventListener.Get(btn.gameObject).onClick += OnSelected;
        }
    }

    public virtual void SetPressed(string btnName)
    {
        UIImageButton button;
        if (buttons.TryGetValue(btnName, out button))
        {
            if (lastSelected != null && button != lastSelected)
            {
                lastSelected.isPressed = false;
            }
            lastSelected = button;
            lastSelected.isPressed = true;
        }
    }

    protected virtual void OnPressed(GameObject sender, bool press)
    {
        if (!press)
        {
            UIImageButton btn = sender.GetComponent<UIImageButton>();
            // Releasing the current tab would clear its pressed look, so it is pressed again.
            if (btn.Equals(lastSelected))
            {
                lastSelected.isPressed = true;
            }
        }
    }

    protected virtual void OnSelected(GameObject sender)
    {
        UIImageButton btn = sender.GetComponent<UIImageButton>();
        if (btn.Equals(lastSelected))
        {
            lastSelected.isPressed = true;
            return;
        }
        if (lastSelected != null)
        {
            lastSelected.isPressed = false;
        }
        lastSelected = btn;
        lastSelected.isPressed = true;

        // Example: a button named Shop sends onShop; no receiver is required.
        SendMessage("on" + sender.name, SendMessageOptions.DontRequireReceiver);
    }
}
