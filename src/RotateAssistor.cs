/*
 * Turns an input offset into a rotation speed using one of four selectable modes, and draws a
 * toggleable debug panel with sliders for tuning the parameters at runtime. Every setting is
 * static, so CalcSensitivity always uses whatever the panel last set, shared across all instances.
 * The last offset passed in is kept for display in the panel.
 */
using UnityEngine;

public class RotateAssistor : MonoBehaviour {
    static int toolbarSelect = 0;

    /// <summary>
    /// Toolbar index matches the CalcSensitivity cases 0 to 3.
    /// </summary>
    static string[] toolbars = { "线性式", "阶梯式", "指数式", "斜率式" };

    static float sensitivity = 40f; //基准速度
    
    static float Ladder_1 = 5f;//区间1
    static float Value_1 = 1f;//倍数1
    
    static float Ladder_2 = 10f;//区间2
    static float Value_2 = 1.5f;//倍数2
    
    static float Ladder_3 = 20f;//区间3
    /// <summary>
    /// Multiplier for offsets above Ladder_3; it is a constant, and the panel does not expose it.
    /// </summary>
    const float Value_4 = 2f;

    static float Value_3 = 2f;//倍数3
    
    static float power = 0.5f;//指数

    static float ratio = 0.1f;//倍数

    static float gradient = 1f;//斜率

    static float magnitude=0;

    readonly Rect AssistorRect = new Rect(10, 60, 600, 400);

    bool expand = false;

    public static float CalcSensitivity(float offset){
        // Stored so the panel can show the most recent offset.
        magnitude = offset;

        switch (toolbarSelect) { 
            case 0:
                // Mode 0 returns the base speed regardless of offset.
                return sensitivity;
            case 1:
                // Ladder mode with the defaults and sensitivity 40: offset 7 is above 5 but at
                // most 10, giving 1.5 × 40 = 60; offset 25 gives 2 × 40 = 80.
                if (offset <= Ladder_1)
                {
                    return Value_1 * sensitivity;
                }
                else if (offset <= Ladder_2)
                {
                    return Value_2 * sensitivity;
                }
                else if (offset <= Ladder_3)
                {
                    return Value_3 * sensitivity;
                }
                return Value_4*sensitivity;
            case 2:
                // With ratio 0.1, power 0.5, offset 16 and sensitivity 40: 0.1 × 4 × 40 = 16; a
                // negative offset with a fractional power yields NaN.
                return ratio * Mathf.Pow(offset, power) * sensitivity;
            case 3:
                // Mode 3 also ignores the offset and scales the base speed by a fixed gradient.
                return gradient * sensitivity;
            default:
                return sensitivity;
        }

    }

    public void OnGUI()
    {
        // The toggle is drawn every frame; the panel appears only when it is expanded and a main
        // camera exists.
        expand = GUI.Toggle(new Rect(Screen.width - 100, 50, 100, 30), expand, "旋转");

        if (!expand)
            return;

        if (Camera.main != null)
        {
            GUILayout.BeginArea(AssistorRect);

            toolbarSelect = GUILayout.Toolbar(toolbarSelect, toolbars);

            GUILayout.Label("Offset:" + magnitude.ToString()); 

            sensitivity = HorizontalSlider("速度:", sensitivity, 0f, 200f);
            GUILayout.Space(30);

            
            if (toolbarSelect == 0)
            {


            }
            else if(toolbarSelect == 1)
            {
                //阶梯式
                GUILayout.Label("阶梯式：");

                // Each slider's range is bounded by its neighbours' current values, so dragging
                // keeps the ladders ascending at least 1 apart and the multipliers in order.
                Ladder_1 = HorizontalSlider("区间1", Ladder_1, 0f, Ladder_2-1);
                GUILayout.Space(5);
                Value_1 = HorizontalSlider("倍数1", Value_1, 0f, Value_2);
                GUILayout.Space(10);

                Ladder_2 = HorizontalSlider("区间2", Ladder_2, Ladder_1+1, Ladder_3-1);
                GUILayout.Space(5);
                Value_2 = HorizontalSlider("倍数2", Value_2, Value_1, Value_3);
                GUILayout.Space(10);

                Ladder_3 = HorizontalSlider("区间3", Ladder_3, Ladder_2+1, 500f);
                GUILayout.Space(5);
                Value_3 = HorizontalSlider("倍数3", Value_3, Value_2, 2f);

            }
            else if(toolbarSelect == 2)
            {
                //指数式
                GUILayout.Label("指数式：");

                power = HorizontalSlider("指数:", power, 0.1f, 1f);
                ratio = HorizontalSlider("倍数:", ratio, 0.01f, 0.5f);

            }
            else if(toolbarSelect == 3)
            {
                //斜率式
                GUILayout.Label("斜率式：");

                gradient = HorizontalSlider("斜率:", gradient, 0.5f, 2f);
            }



            GUILayout.EndArea();
        }
    }

    private static float HorizontalSlider(string label, float value, float leftValue, float rightValue)
    {
        GUILayout.BeginHorizontal();
        
        // A new style is built on every call: white 16-point text, with the label limited to 30 px
        // and the value shown to three decimals.
        GUIStyle skin = new GUIStyle();
        skin.normal.textColor = Color.white;
        skin.fontSize = 16;

        
        GUILayout.Label(label, skin, GUILayout.MaxWidth(30f));
        value = GUILayout.HorizontalSlider(value, leftValue, rightValue);
        GUILayout.Label(value.ToString("0.000"), skin, GUILayout.MaxWidth(40f));

        GUILayout.EndHorizontal();
        return value;
    }
}
