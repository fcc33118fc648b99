/*
 * Shared color palette, plus helpers that pick a side's color, darken a color, tint the UIWidgets
 * under an object and wrap text in color markup.
 */
using UnityEngine;

public sealed class Colors
{
    /// <summary>
    /// Channels are written as 0–255 values divided by 255 to fit Unity's 0–1 range.
    /// </summary>
    public static readonly Color Hero = new Color(255f / 255f, 220f / 255f, 0f / 255f);
    public static readonly Color AmmoNormal = Color.white;
    public static readonly Color AmmoCart = new Color(49f / 255f, 65f / 255f, 231f / 255f);
    public static readonly Color Alliance = new Color(0f / 255f, 180f / 255f, 194f / 255f);
    public static readonly Color Rebel = Color.red;
    public static readonly Color Trophy = new Color(11f / 255f, 144f / 255f, 255f / 255f);

    public static readonly Color FullTransparent = new Color(1f, 1f, 1f, 0f);
    public static readonly Color HalfTransparent = new Color(1f, 1f, 1f, 0.8f);
    public static readonly Color NoneTransparent = new Color(1f, 1f, 1f, 1f);

    public static readonly Color Safety = new Color(0f, 1f, 0f, 64f / 255f); //绿色安全框
    public static readonly Color Danger = new Color(1f, 0f, 0f, 0.5f); //红色危险框

    public static readonly Color Green = new Color(0f / 255f, 190f / 255f, 80f / 255f); //绿色  
    public static readonly Color Red = new Color(237f / 255f, 35f / 255f, 34f / 255f); //红色
    public static readonly Color VIPExtra = new Color(0f / 255f, 0f / 255f, 255f / 255f); //蓝色
    public static readonly Color Yellow = new Color(1f, 0.86f, 0f); //黄色

    public static readonly Color Ash = new Color(0.75f, 0.75f, 0.75f);
    public static readonly Color Mask = new Color(0f / 255f, 0f / 255f, 0f / 255f, 0.375f);

    public static readonly Color Tran = new Color(0f / 255f, 0f / 255f, 0f / 255f, 0f / 255f);

    public static readonly Color gray = new Color(153f/255f, 153f/255f, 153f/255f, 255f/255f);

    public static readonly Color Human = new Color(240f/255f, 160f/255f, 16f/255f, 1f);

    public static readonly Color Zombie = new Color(80f / 255f, 220f / 255f, 0f / 255f, 1f);

    public static readonly Color Deep = new Color(0.3f, 0.3f, 0.3f, 1f);

    /// <summary>
    /// Side 1 maps to Alliance; 2 and every other value, including 0, map to Rebel.
    /// </summary>
    public static Color GetSideColor(int side)
    {
        switch (side)
        {
            case 1: return Colors.Alliance;
            case 2: return Colors.Rebel;
            default: return Colors.Rebel;
        }

    }

    /// <summary>
    /// 让渐变的灰色和原色,这里只调节颜色不调节alpha
    /// </summary>
    public static Color Gray(Color src, bool gray, bool inAlpha = false)
    {
        // Multiplying a Color scales alpha too, e.g. (1, 0.8, 0.6, 1) becomes (0.5, 0.4, 0.3,
        // 0.5); unless inAlpha is set, the source alpha is put back.
        Color _color = src * (gray ? 0.5f : 1.0f);
        if (!inAlpha) _color.a = src.a;
        return _color;
    }
    public static void Brush(GameObject go, Color color)
    {
        // Covers widgets on the object itself and its children; this overload skips inactive ones.
        UIWidget[] boxs = go.GetComponentsInChildren<UIWidget>();
        foreach (var b in boxs) b.color = color;
    }

    public static string Member(string content,int monthcard)
    {
        // Any non-zero monthcard gives the red markup and zero gives white; [-] closes the color
        // tag.
        return string.Format(((monthcard != 0) ? "[ff2020]{0}[-]" : "[ffffff]{0}[-]"), content);
    }

}
