/*
 * Shows a VIP badge sprite for a level, either numbered or as a color band, and gives the level
 * where the next band starts.
 */
using UnityEngine;

public class VipLevel : MonoBehaviour {
    const int Min = 0;
    public const int Max = 25;
    public const string Orange = "Icon_Vip_Orange";
    public const string Silver = "Icon_Vip_Silver";
    public const string Green = "Icon_Vip_Green";
    public const string Gold = "Icon_Vip_Gold";
    public const string Blue = "Icon_Vip_Blue";
    public const string Purple = "Icon_Vip_Purple";
    public const string Final = "Icon_Vip_Final";

    public UISprite vipLevel;
    public UILabel levelNum;

    /// <summary>
    /// A negative level hides the badge; any other level is clamped to 0..25. Example: 30 becomes
    /// 25 and gets "Icon_Vip_25".
    /// </summary>
    public void SetLevel(int level, bool force = false,bool onlyColor = false)
    {
        if (level < 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            level = Mathf.Clamp(level, Min, Max);
            if (vipLevel != null)
            {
                vipLevel.spriteName = onlyColor ? GetColor(level) : GetVipLevel(level);
            }
        }
    }

    public static string GetVipLevel(int level)
    {
        return string.Format("Icon_Vip_{0}",level);
    }

    /// <summary>
    /// Bands: 0–2 silver, 3–5 green, 6–9 blue, 10–14 gold, 15–18 purple, 19–24 orange, 25 and up
    /// final.
    /// </summary>
    public static string GetColor(int level)
    {
        if (level < 3)
        {
            return Silver;
        }
        else if (level < 6)
        {
            return Green;
        }
        else if (level < 10)
        {
            return Blue;
        }
        else if (level < 15)
        {
            return Gold;
        }
        else if (level < 19)
        {
            return Purple;
        }
        else if (level < Max)
        {
            return Orange;
        }
        else
        {
            return Final;
        }
    }

    /// <summary>
    /// Returns the first level of the next color band. Example: 4 gives 6, negatives give 0, and 19
    /// or above gives Max.
    /// </summary>
    public static int GetNextVipLayer( int viplevel )
    {
        if (viplevel < 0)
        {
            return 0;
        }
        else if (viplevel < 3)
        {
            return 3;
        }
        else if (viplevel < 6)
        {
            return 6;
        }
        else if (viplevel < 10)
        {
            return 10;
        }
        else if (viplevel < 15)
        {
            return 15;
        }
        else if (viplevel < 19)
        {
            return 19;
        }
        else
        {
            return Max;
        }
    }
}
