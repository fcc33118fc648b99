using System;
using UnityEngine;

/// <summary>
/// Play-time reminder: every full hour since the first check counts once, and the next check
/// after it raises TimeUp with the time played, formatted as hh:mm:ss.
/// </summary>
public static class AntiAddictionSystem
{
    public const int RemindGap = 3600;

    public static event Action<string> TimeUp;

    /// <summary>
    /// Negative until the first check, which starts the count.
    /// </summary>
    private static float startTime = -1f;

    private static int reminded;

    public static void CheckTimeOn()
    {
        float now = Time.realtimeSinceStartup;
        if (startTime < 0f)
        {
            startTime = now;
            return;
        }

        // Hours missed between two checks give one reminder only, naming the latest full hour.
        int hours = (int)((now - startTime) / RemindGap);
        if (hours <= reminded)
        {
            return;
        }

        reminded = hours;
        if (TimeUp != null)
        {
            TimeUp(CalendarUtil.timeToString(hours * RemindGap));
        }
    }
}
