/*
 * Tracks a left-hand press inside the pose area. Calls GameUIFacade.onPoseChange(true) when a
 * press starts there and (false) when that press is released. Init must run before Press so that
 * RectPose is copied from LLayout.PoseRect. The rect is not refreshed afterwards.
 */
using System;
using UnityEngine;

public class LeftVirtualTouch
{
    static Rect RectPose;
    static bool pressPose;

    public static void Init()
    {
        pressPose = false;
        RectPose = LLayout.PoseRect;
    }

    public static void Reset()
    {
        pressPose = false;
    }

    public static void Press(bool press, Vector2 pos)
    {
        if (press)
        {
            // Any new press first clears the earlier state, so a press outside the rect leaves the
            // pose off.
            Reset();

            // 检测左手区域
            if (RectPose.Contains(pos))
            {
                pressPose = true;
                GameUIFacade.onPoseChange(true);
            }
        }
        else
        {
            // A release reports a change only if the press began inside the rect.
            if (pressPose)
            {
                pressPose = false;
                GameUIFacade.onPoseChange(false);
            }
            else
            {
                Reset();
            }
        }
    }
}
