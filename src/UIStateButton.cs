using System;
using UnityEngine;

/// <summary>
/// Two-state button: each click flips isPressed and raises StateChanged; setting isPressed from
/// code changes only the look.
/// </summary>
public class UIStateButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string pressedSprite;

    public event Action<GameObject> StateChanged;

    private bool pressed;

    public bool isPressed
    {
        get { return pressed; }
        set
        {
            pressed = value;
            UpdateImage();
        }
    }

    public void Awake()
    {
        if (target == null)
        {
            target = GetComponentInChildren<UISprite>();
        }
        UpdateImage();
    }

    void OnClick()
    {
        isPressed = !pressed;
        if (StateChanged != null)
        {
            StateChanged(gameObject);
        }
    }

    private void UpdateImage()
    {
        if (target != null)
        {
            target.spriteName = pressed ? pressedSprite : normalSprite;
        }
    }
}
