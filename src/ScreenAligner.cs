/*
 * Maps a RectType to a rectangle in screen pixels: the whole screen, its left or right half, or a
 * quarter. Halves use floating division, so a 1920×1080 screen gives rightHalf x 960, width 960
 * and height 1080.
 */
using UnityEngine;

/// <summary>
/// 矩形超界后转移矩形创建器
/// </summary>
public static class ScreenAligner
{
    /// <summary>  
	/// 获取屏幕矩形  
	/// </summary>  
	/// <param name="type"></param>  
	/// <returns></returns>  
	public static Rect GetScreeenRect(RectType type)
    {
        switch (type)
        {
            // 整个屏幕
            case RectType.wholeScreen:
                return new Rect(0, 0, Screen.width, Screen.height);
            // 左一半
            case RectType.leftHalf:
                return new Rect(0, 0, Screen.width / 2f, Screen.height);
            // 右一半
            case RectType.rightHalf:
                return new Rect(Screen.width / 2f, 0, Screen.width / 2f, Screen.height);
            // 左下
            case RectType.leftBottom:
                return new Rect(0, 0, Screen.width / 2f, Screen.height / 2f);
            // 左上
            default:
                // Any RectType not handled above gets this quarter, which starts at half the
                // screen height.
                return new Rect(0, Screen.height / 2f, Screen.width / 2f, Screen.height / 2f);
        }
    }
}
