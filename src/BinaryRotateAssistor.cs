/*
 * Tuning panel for the rotation curve. Awake copies the global rotate settings into fields and
 * their text mirrors. GroupMode draws editable rows in a fixed screen area and writes each changed
 * value back to GlobalConfigs. CalcSensitivity applies the low/high formula with the cached
 * values. The static time marks when the high-speed window starts; at its default float.MaxValue,
 * the time check never selects the low branch.
 */
using UnityEngine;

public class BinaryRotateAssistor : MonoBehaviour
{
    private float speedX;
    private float speedY;
    private float threshold;
    private float LowSpeed;
    private float LowRatio;
    private float HighSpeed;
    private float HighRatio;
    private float HighTime;

    /// <summary>
    /// Screen size is read when the component is created, so later resolution changes do not resize
    /// the area.
    /// </summary>
    private readonly Rect AssistorRect = new Rect(5, 40, Screen.width - 100, Screen.height);

    public void Awake()
    {
        speedX = GlobalConfigs.RotateSpeedX;
        speedY = GlobalConfigs.RotateSpeedY;
        threshold = GlobalConfigs.RotateThreshold;
        LowSpeed = GlobalConfigs.RotateLowSpeed;
        LowRatio = GlobalConfigs.RotateLowRatio;
        HighSpeed = GlobalConfigs.RotateHighSpeed;
        HighRatio = GlobalConfigs.RotateHighRatio;
        HighTime = GlobalConfigs.RotateHighTime;
        // The text mirrors back the input rows and must start out matching their numeric fields.
        sThreshold = threshold.ToString();
        sSpeedX = speedX.ToString();
        sSpeedY = speedY.ToString();
        sLowSpeed = LowSpeed.ToString();
        sLowRatio = LowRatio.ToString();
        sHighSpeed = HighSpeed.ToString();
        sHighRatio = HighRatio.ToString();
        sHighTime = HighTime.ToString();
    }

    public static float time = float.MaxValue;

    /// <summary>
    /// The last swipe speed passed to CalcSensitivity; it is static and shown live in the panel.
    /// </summary>
    static float handspeed;
    public float CalcSensitivity(float speed, float fixspeed)
    {
        handspeed = speed;
        // E.g. threshold 5, speed 8, fixspeed 2, HS 0 and HR 3 give 6 inside the window; speed 4
        // gives LS + 2*LR instead.
        if (speed < threshold || Time.time > time + HighTime)
            return LowSpeed + fixspeed * LowRatio;

        return HighSpeed + fixspeed * HighRatio;
    }

    string sThreshold;
    string sSpeedX, sSpeedY;
    string sLowSpeed, sLowRatio;
    string sHighSpeed, sHighRatio;
    string sHighTime;

    /// <summary>
    /// Reloads only the X/Y sensitivities and their text, leaving the edited curve values alone.
    /// </summary>
    void Validate()
    {
        speedX = GlobalConfigs.RotateSpeedX;
        speedY = GlobalConfigs.RotateSpeedY;
        sSpeedX = speedX.ToString();
        sSpeedY = speedY.ToString();
    }

    void GroupMode()
    {
        GUILayout.BeginArea(AssistorRect);
        GUIControls.HorizontalLabel("旋转度V: 若S<T, V=LS+敏感度*LR, 否则, V=HS+敏感度*HR.");
        GUILayout.Space(10);
        GUIControls.HorizontalLabel("滑动速度S:" + handspeed);

        // Each global setting is overwritten only when HorizontalGroup returns true for its row.
        if (GUIControls.HorizontalGroup("分割值T:", ref threshold, ref sThreshold))
        {
            GlobalConfigs.RotateThreshold = threshold;
        }
        GUILayout.Space(10 * GUIControls.HeightRatio);
        if (GUIControls.HorizontalGroup("敏感度X:", ref speedX, ref sSpeedX))
        {
            GlobalConfigs.RotateSpeedX = speedX;
        }
        if (GUIControls.HorizontalGroup("敏感度Y:", ref speedY, ref sSpeedY))
        {
            GlobalConfigs.RotateSpeedY = speedY;
        }
        GUILayout.Space(10 * GUIControls.HeightRatio);
        if (GUIControls.HorizontalGroup("低速值LS:", ref LowSpeed, ref sLowSpeed))
        {
            GlobalConfigs.RotateLowSpeed = LowSpeed;
        }
        if (GUIControls.HorizontalGroup("低倍数LR:", ref LowRatio, ref sLowRatio))
        {
            GlobalConfigs.RotateLowRatio = LowRatio;
        }
        GUILayout.Space(10 * GUIControls.HeightRatio);
        if (GUIControls.HorizontalGroup("高速值HS:", ref HighSpeed, ref sHighSpeed))
        {
            GlobalConfigs.RotateHighSpeed = HighSpeed;
        }
        if (GUIControls.HorizontalGroup("高倍数HR:", ref HighRatio, ref sHighRatio))
        {
            GlobalConfigs.RotateHighRatio = HighRatio;
        }
        if (GUIControls.HorizontalGroup("有效时间:", ref HighTime, ref sHighTime))
        {
            GlobalConfigs.RotateHighTime = HighTime;
        }
        GUILayout.EndArea();
    }
}
