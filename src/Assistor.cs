/*
 * Picks a rotation sensitivity. It uses the low speed and ratio when the slide is under the
 * threshold or the high-speed window since startTime has run out, and the high pair otherwise.
 */
using UnityEngine;

public class Assistor 
{
    public static float CalcSensitivity(float slide, float axisspeed, float startTime)
    {
        if (slide < GlobalConfigs.RotateThreshold || Time.time > startTime + GlobalConfigs.RotateHighTime)
		{
		    return GlobalConfigs.RotateLowSpeed + axisspeed * GlobalConfigs.RotateLowRatio;
		}
        return GlobalConfigs.RotateHighSpeed + axisspeed * GlobalConfigs.RotateHighRatio;
    }
}
