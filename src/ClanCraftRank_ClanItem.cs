/*
 * Defines one clan ranking row and its list item. The item writes the rank, name, captain and
 * score into its labels and colours all four labels with ClanRankListItem.Mine when the row is the
 * player's own clan.
 */
using System.Collections;
using System.Globalization;

public class ClanCraftRank_ClanItemData
{
    public int rank;
    public int id;
    public string name;
    public string captain;
    public long score;
}

public class ClanCraftRank_ClanItem : BaseListItem<ClanCraftRank_ClanItemData>
{
    public UILabel Rank;
    public UILabel Name;
    public UILabel Cap;
    public UILabel Score;

    protected override System.Collections.IEnumerator RenderTask()
    {
        Rank.text = data.rank.ToString(CultureInfo.InvariantCulture);
        Name.text = data.name;
        Cap.text = data.captain;
        // Score is formatted with the same 10000 divisor used by the dialog headers.
        Score.text = Formatter.ToMiriade(data.score,10000,false);
        if(SocietyManager.IsMyClan(data.id))
        {
            Rank.color =
            Score.color =
            Cap.color =
            Name.color = ClanRankListItem.Mine;
        }

        yield break;
    }
}
