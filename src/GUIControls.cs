/*
 * Immediate-mode layout helpers that combine labels with sliders or a text field plus an Apply
 * button. Sizes are scaled by WidthRatio and HeightRatio.
 */
using UnityEngine;

public sealed class GUIControls
{
    public static float WidthRatio
    {
        get
        {
            return 1;
        }
    }

    public static float HeightRatio
    {
        get
        {
            // Scales sizes against a 400-pixel-tall screen; an 800-pixel screen gives 2.
            return Screen.height / 400f;
        }
    }

    /// <summary>
    /// The default width is int.MaxValue, which leaves the label effectively unbounded.
    /// </summary>
    public static void HorizontalLabel(string label, float width = 2147483647, float height = 20, int fontSize = 18)
    {
        GUIStyle style = new GUIStyle();
        style.normal.textColor = Color.white;
        style.fontSize = fontSize;
        GUILayout.Label(label, style,
                        new GUILayoutOption[] { GUILayout.MaxWidth(width), GUILayout.MaxHeight(height) });
    }

    public static float HorizontalSlider(string label, float value, float leftValue, float rightValue)
    {
        GUILayout.BeginHorizontal();
        HorizontalLabel(label, 80*WidthRatio, 40*HeightRatio);
        value = GUILayout.HorizontalSlider(value, leftValue, rightValue);
        HorizontalLabel(value.ToString("0.000"), 40*WidthRatio, 40*HeightRatio);
        GUILayout.EndHorizontal();
        return value;
    }

    /// <summary>
    /// Returns true only on the frame Apply parses successfully. The caller must keep sValue
    /// between frames, because it holds the text being edited.
    /// </summary>
    public static bool HorizontalGroup(string label, ref float value, ref string sValue)
    {
        bool changed = false;
        GUILayout.BeginHorizontal();
        HorizontalLabel(label, 80*WidthRatio, 20);
        sValue = GUILayout.TextField(sValue,
                                      new GUILayoutOption[]
                                          {GUILayout.MaxWidth(160*WidthRatio), GUILayout.MaxHeight(25*HeightRatio)});
        // An asterisk marks unapplied edits while the text differs from the value's default string
        // form.
        bool changing = !sValue.Equals(value.ToString());
        if (GUILayout.Button("Apply" + (changing ? "*" : string.Empty),
                              new GUILayoutOption[]
                                  {GUILayout.MaxWidth(60*WidthRatio), GUILayout.MaxHeight(25*HeightRatio)}))
        {
            float parsed;
            if (!float.TryParse(sValue, out parsed))
            {
                // On a parse failure the field's text is replaced with a pooled message, and value
                // stays unchanged.
                sValue = TextPool.Get(2025);
            }
            else
            {
                value = parsed;
                changed = true;
            }
        }
        GUILayout.EndHorizontal();
        return changed;
    }


}
