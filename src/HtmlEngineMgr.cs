/*
 * Lazily created component that writes display settings straight into static defaults of
 * HTMLEngine.HtEngine. Because the values live on HtEngine, they stay in effect after this
 * component is destroyed. OnDestroy clears the cached reference so the next access to instance
 * builds a new object.
 */
using HTMLEngine;
using UnityEngine;
/// <summary>
/// html引擎管理器，配置一下默认值
/// </summary>
public class HtmlEngineMgr : MonoBehaviour
{
    static HtmlEngineMgr mInstance;

    /// <summary>
    /// 访问接口
    /// </summary>
    public static HtmlEngineMgr instance
    {
        get
        {
            // Unity's overloaded == also treats a destroyed component as null, so a destroyed
            // manager is replaced.
            if (mInstance == null)
            {
                GameObject go = new GameObject("_HtmlEngineMgr");
                mInstance = go.AddComponent<HtmlEngineMgr>();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 设置超链接的悬停色
    /// </summary>
    public string linkHoverColor
    {
        set
        {
            // The string is parsed by HtColor.Parse and only the parsed colour is kept, which is
            // why there is no getter.
            HTMLEngine.HtEngine.LinkHoverColor = HtColor.Parse(value);
        }
    }

    /// <summary>
    /// 设置字体
    /// </summary>
    public string fontFace
    {
        get { return HtEngine.DefaultFontFace; }
        set { HtEngine.DefaultFontFace = value; }
    }

    /// <summary>
    /// 设置字体大小
    /// </summary>
    public int fontSize
    {
        get { return HtEngine.DefaultFontSize; }
        set { HtEngine.DefaultFontSize = value; }
    }

    /// <summary>
    /// 设置点击超链接的时候通知的目标名
    /// </summary>
    public string linkFunctionName
    {
        set
        {
            HtEngine.LinkFunctionName = value;
        }
    }

    /// <summary>
    /// 设置文本颜色
    /// </summary>
    public HtColor TextColor
    {
        set { HtEngine.DefaultColor = value; }
    }

    public void Awake()
    {
        HtEngine.LinkPressedFactor = 0.5f;
    }

    public void OnDestroy()
    {
        mInstance = null;
    }
}
