/*
 * Renders one clan-ranking row (rank, name, level name, leader, member count and activity), with
 * all labels tinted by one color from RankColor.
 */
using System.Collections;
using System.Globalization;
using com.syvanex.society;
using UnityEngine;

/// <summary>
/// 家族排行列表
/// 
/// </summary>
public class ClanRankListItem : BaseListItem<ClanRankListData>
{
    public UILabel Rank;        //排名

    public UILabel Name;        //名称

    public UILabel Level;       //等级

    public UILabel Captain;     //族长

    public UILabel Capacity;    //家族人数

    public UILabel Activity;    //家族活跃度

    private static readonly Color Color1 = new Color(255f / 255f, 60f / 255f, 0f / 255f);

    private static readonly Color Color2 = new Color(255f / 255f, 120f / 255f, 0f / 255f);

    private static readonly Color Color3 = new Color(180f / 255f, 80f / 255f, 255f / 255f);

    private static readonly Color Color4 = new Color(255f / 255f, 200f / 255f, 0f / 255f);

    private static readonly Color Color5 = new Color(20f / 255f, 160f / 255f, 255f / 255f);

    private static readonly Color Color6 = new Color(80f / 255f, 220f / 255f, 0f / 255f);

    private static readonly Color Color_1 = new Color(255f / 255f, 120f / 255f, 0f / 255f);

    private static readonly Color Color_3 = new Color(180f / 255f, 80f / 255f, 255f / 255f);

    private static readonly Color Color_10 = new Color(255f / 255f, 200f / 255f, 0f / 255f);

    private static readonly Color Color_30 = new Color(20f / 255f, 160f / 255f, 255f / 255f);

    private static readonly Color Color_100 = new Color(80f / 255f, 220f / 255f, 0f / 255f);

    private static readonly Color Color_250 = new Color(192f / 255f, 192f / 255f, 192f / 255f);

    private static readonly Color Common = new Color(180f / 255f, 200f / 255f, 220f / 255f);

    public static readonly Color Mine = new Color(200f / 255f, 160f / 255f, 100f / 255f);

    /// <summary>
    /// Colors by rank band: below 2, 2 to 3, 4 to 10, 11 to 30, 31 to 100 and 101 to 250 each get a
    /// fixed color, so the own-clan Mine tint or white applies only past 250. Example: rank 12
    /// gives Color_30, and rank 300 of the player's clan gives Mine.
    /// </summary>
    private static Color RankColor(int rank, bool mine)//不同的排名等级显示不同的颜色
    {
        if (rank < 2)
        {
            return Color_1;
        }
        if (rank < 4)
        {
            return Color_3;
        }
        if (rank < 11)
        {
            return Color_10;
        }
        if (rank < 31)
        {
            return Color_30;
        }
        if (rank < 101)
        {
            return Color_100;
        }
        if (rank < 251)
        {
            return Color_250;
        }

        return mine ? Mine : Color.white;
    }

    protected override IEnumerator RenderTask()
    {
        Rank.text = string.Format("{0}", data.rank);
        Name.text = data.info.name;
        // Levels are 1-based here, so the level must be at least 1 and within clanRanks; level 3
        // reads clanRanks[2].
        Level.text = GameData.instance.clanRanks[data.info.level - 1].name;
        Captain.text = data.info.ownername;
        Capacity.text = string.Format("{0}/{1}", data.info.count, data.info.capacity);
        Activity.text = data.info.score.ToString(CultureInfo.InvariantCulture);

        // The own-clan flag changes the color only for ranks past 250.
        bool myClan = SocietyManager.IsMyClan(data.info.id);
        Color col = RankColor(data.rank, myClan);//不同的排名等级显示不同的颜色
        Name.color = Activity.color = Capacity.color = Captain.color = Level.color = Rank.color = col;

        yield break;
    }
}
