/*
 * Static touch state for the grenade and flash areas. Init copies their rectangles from LLayout,
 * and Press turns touch-down and touch-up into press and release callbacks. At most one of the two
 * is held at a time, and a new touch first releases any button already held.
 */
using System;
using UnityEngine;

public class VirtualPanel
{
    private static Rect RectGrenade;
    private static Rect RectFlash;
    private static bool pressGrenade;
    private static bool pressFlash;

    public static void Init()
    {
        pressGrenade = false;
        pressFlash = false;
        RectGrenade = LLayout.GrenadeRect;
        RectFlash = LLayout.FlashRect;
    }

    public static void Reset()
    {
        pressGrenade = false;
        pressFlash = false;
    }

    public static void Press(bool press, Vector2 pos)
    {
        if (press)
        {
            // A second touch-down without a touch-up sends the release for the held button before
            // any new press is tested.
            if (pressGrenade && GameUIFacade.OnGrenadePress != null)
            {
                GameUIFacade.OnGrenadePress(false);
            }
            if (pressFlash && GameUIFacade.OnFlashPress != null)
            {
                GameUIFacade.OnFlashPress(false);
            }
            Reset();
            if (Operations.Instance == null)
            {
                return;
            }
            // Grenade wins when the two rectangles overlap, and a button counts only while
            // Operations reports it visible.
            if (Operations.Instance.IsVisible("Grenade") && RectGrenade.Contains(pos))
            {
                pressGrenade = true;
                if (GameUIFacade.OnGrenadePress != null)
                {
                    GameUIFacade.OnGrenadePress(true);
                }
            }
            else if (Operations.Instance.IsVisible("Flash") && RectFlash.Contains(pos))
            {
                pressFlash = true;
                if (GameUIFacade.OnFlashPress != null)
                {
                    GameUIFacade.OnFlashPress(true);
                }
            }
        }
        else if (pressGrenade)
        {
            // On touch-up, only the button recorded as pressed gets a release callback.
            pressGrenade = false;
            if (GameUIFacade.OnGrenadePress != null)
            {
                GameUIFacade.OnGrenadePress(false);
            }
        }
        else if (pressFlash)
        {
            pressFlash = false;
            if (GameUIFacade.OnFlashPress != null)
            {
                GameUIFacade.OnFlashPress(false);
            }
        }
        else
        {
            Reset();
        }
    }
}
