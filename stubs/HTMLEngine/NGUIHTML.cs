// Stand-in for the HTMLEngine rich-text library's NGUI component NGUIHTML: keeps the HTML text and the line width; renders nothing.
using UnityEngine;

public class NGUIHTML : MonoBehaviour
{
    [SerializeField] string _html = "";

    /// <summary>Widest line in pixels the text wraps at.</summary>
    public int maxLineWidth = 0;

    /// <summary>The HTML text shown by the component.</summary>
    public string html
    {
        get { return _html; }
        set { _html = value; }
    }
}
