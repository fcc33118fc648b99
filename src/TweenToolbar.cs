/*
 * Base for a tweened toolbar that highlights the button matching the current window's navigation
 * key, falling back to selected_default. It follows WindowMgr changes while enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class TweenToolbar : TweenPanel 
{
    protected UIImageButton selected_default;
    protected UIImageButton selected;
    protected readonly Dictionary<string, UIImageButton> buttons = new Dictionary<string, UIImageButton>();

    protected override void Awake()
    {
        // Only buttons already in the dictionary when this runs get the press handler, so derived
        // classes must fill buttons before calling this.
        foreach (var button in buttons.Values)
        {
            UIEventListener.Get(button.gameObject).onPress += OnPressed;
        }

        base.Awake();
    }

    protected virtual void OnEnable()
    {
        // Syncs the highlight to the current window before subscribing, so the toolbar is correct
        // as soon as it appears.
        OnWindowChanged(WindowMgr.current);
        WindowMgr.onWindowChanged += OnWindowChanged;
    }

    protected virtual void OnDisable()
    {
        WindowMgr.onWindowChanged -= OnWindowChanged;
    }

    protected virtual void OnPressed(GameObject sender, bool press)
    {
        // On release, the selected button is marked pressed again so it stays highlighted after
        // being tapped.
        if( !press )
        {
            var mod = sender.GetComponent<UIImageButton>();
            if (mod.Equals(selected))
            {
                selected.isPressed = true;
            }
        }
    }

    protected virtual void OnWindowChanged(Window window)
    {
        selected = selected_default;
        if (window != null)
        { 
            // TryGetValue sets selected to null on a miss, so the default is restored afterwards.
            if (!buttons.TryGetValue(window.navigation, out selected))
            {
                selected = selected_default;
            }
        }

        foreach (var mod in buttons.Values)
        {
            mod.isPressed = false;
        }

        selected.isPressed = true;
    }
}
