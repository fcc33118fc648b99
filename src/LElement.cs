/*
 * Positions one on-screen control from stored layout data and tints it to show whether it is
 * selected. Awake attaches a mover, plus a zoomer for every title except NavMap, and then greys
 * the element. Layout reads anchor, scale and offset from LLayout each time the element is
 * enabled.
 */
using UnityEngine;

public class LElement : MonoBehaviour
{
    public LTitle title;

    [HideInInspector]
    public LMove move;
    [HideInInspector]
    public LZoom zoom;
    [HideInInspector]
    public bool actived;
    public float maxLimit = 2f;
    public float minLimit = 0.5f;

    private static readonly Color Gray = new Color(0.6f, 0.6f, 0.6f);

    public void Awake()
    {
        move = gameObject.AddComponent<LMove>();
        if (title != LTitle.NavMap)
        {
            zoom = gameObject.AddComponent<LZoom>();
            zoom.title = title;
            zoom.maxLimit = maxLimit;
            zoom.minLimit = minLimit;
        }
        move.title = title;
        // Region is read once here, while position and scale are re-read on every Layout.
        move.region = LLayout.GetInt(title, LKey.Region);
        Active(false);
    }

    public void OnEnable()
    {
        Layout();
    }

    public void Layout()
    {
        int anchor = LLayout.GetInt(title, LKey.Anchor);
        float scale = LLayout.GetFloat(title, LKey.Scale);
        float x = LLayout.GetFloat(title, LKey.X);
        float y = LLayout.GetFloat(title, LKey.Y);
        float halfW = LLayout.Width * 0.5f;
        float halfH = LLayout.Height * 0.5f;
        // Anchor bits shift the offset by half the layout size, with 8 taking precedence over 2 on
        // x and 1 over 4 on y; e.g. anchor 9 with x 100, y -50 and a 1280x720 layout gives (-540,
        // 310).
        if ((anchor & 8) != 0)
        {
            x -= halfW;
        }
        else if ((anchor & 2) != 0)
        {
            x += halfW;
        }
        if ((anchor & 1) != 0)
        {
            y += halfH;
        }
        else if ((anchor & 4) != 0)
        {
            y -= halfH;
        }
        transform.localPosition = new Vector3(x, y, 0);
        transform.localScale = new Vector3(scale, scale, 1);
    }

    public void Active(bool actived)
    {
        this.actived = actived;
        // The true argument includes inactive children, so hidden widgets also carry the right
        // tint once they are shown.
        UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
        for (int n = 0; n < widgets.Length; n++)
        {
            widgets[n].color = actived ? Color.white : Gray;
        }
    }

}
