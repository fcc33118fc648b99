/*
 * Shows one line of text at a time, centred horizontally and rising from a quarter of the screen
 * height toward a tenth, with its opacity following alphaCurve. Start registers the static
 * instance and disables the component. Show then enables it, or queues the text if one is already
 * on screen. OnGUI draws only while enabled: after duration it takes the next queued text, or
 * disables itself when the queue is empty.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 消息弹道提示
/// </summary>
public class RollingPrompt : MonoBehaviour 
{
    /// <summary>  
	/// 文本颜色  
	/// </summary>  
	public Color color;

    /// <summary>  
    /// 持续时间  
    /// </summary>  
    public float duration;

    /// <summary>  
    /// 字体大小  
    /// </summary>  
    public int fontSize;

    /// <summary>  
    /// 文本  
    /// </summary>  
    public string label;

    /// <summary>  
    /// 位置动画曲线  
    /// </summary>  
    public AnimationCurve posCurve;

    /// <summary>  
    /// 透明度动画曲线  
    /// </summary>  
    public AnimationCurve alphaCurve;

    /// <summary>  
    /// Y坐标起始位置比率  
    /// </summary>  
    public float startYFec;

    /// <summary>  
    /// Y坐标结束位置比率  
    /// </summary>  
    public float endYFec;

    private GUIContent labelContent;

    private Rect rect;

    float startTime;

    /// <summary>
    /// Create dereferences this, so it works only after some RollingPrompt has run Start.
    /// </summary>
    static RollingPrompt instance;

    float fromY, toY;

    /// <summary>
    /// Texts that arrive while one is showing wait here and are shown first-in, first-out.
    /// </summary>
    readonly LinkedList<string> pops = new LinkedList<string>();

	public void Start () {
        instance = this;
        startTime = Time.time;
        // Disabling stops OnGUI from drawing until Show is called.
        enabled = false;
        fromY = Screen.height * 0.25f;
        toY = Screen.height * 0.1f;
	}

    public void Show(string text)
    {
        if (enabled)
        {
            pops.AddLast(text);
        }
        else
        {
            label = text;
            labelContent = new GUIContent(label);
            startTime = Time.time;
            enabled = true;
        }
    }
	
    public void OnGUI()
    {
        // With duration 2 and 1 second elapsed, fraction is 0.5; above 1 the current text has
        // finished.
        float fraction = (Time.time - startTime) / duration;
        if (fraction > 1)
        {
            if (pops.Count > 0)
            {
                label = pops.First.Value;
                labelContent = new GUIContent(label);
                pops.RemoveFirst();
                startTime = Time.time;
                // Resetting fraction lets the next text start drawing in this same frame.
                fraction = 0;
            }
            else
            {
                enabled = false;
                return;
            }
        }

        float posPer = posCurve.Evaluate(fraction);
        float alphaPer = alphaCurve.Evaluate(fraction);
        float y = Mathf.Lerp(fromY, toY, posPer);
        color.a = Mathf.Lerp(0, 1, alphaPer);
        // GUI.skin is shared by all GUI code, so the font size and text colour are saved here and
        // restored after drawing.
        int defSize = GUI.skin.label.fontSize;
        Color defColor = GUI.skin.label.normal.textColor;
        GUI.skin.label.fontSize = fontSize;
        GUI.skin.label.wordWrap = false;
        GUI.skin.label.normal.textColor = color;
        // GetRect measures the text at the chosen font size; its x is then replaced to centre it
        // on screen.
        rect = GUILayoutUtility.GetRect(labelContent, GUI.skin.label);
        rect.x = (Screen.width - rect.width) / 2;
        rect.y = y;
        GUI.Label(rect, label);
        GUI.skin.label.normal.textColor = defColor;
        GUI.skin.label.fontSize = defSize;
    }

    public static void Create(string content)
    {
        instance.Show(content);
    }
}
