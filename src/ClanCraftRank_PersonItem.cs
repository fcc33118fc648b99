/*
 * Defines one personal ranking row and its list item. The item writes the rank, name, formatted
 * round and score into its labels and colours all four labels with ClanRankListItem.Mine when the
 * row belongs to the logged-in player.
 */
using System.Collections;
using System.Globalization;

public class ClanCraftRank_PersonItemData
{
    public int rank;
    public int id;
    public string name;
    public int wave;
    public long score;
}

public class ClanCraftRank_PersonItem : BaseListItem<ClanCraftRank_PersonItemData>
{
    public UILabel Rank;
    public UILabel Name;
    public UILabel Wave;
    public UILabel Score;

    protected override System.Collections.IEnumerator RenderTask()
    {
        Rank.text = data.rank.ToString(CultureInfo.InvariantCulture);
        Name.text = data.name;
        Wave.text = TextPool.Get(724, data.wave);
        Score.text = Formatter.ToMiriade(data.score,10000,false);
        // The highlight check compares the row's role id with the current user.
        if(UserManager.isOwner(data.id))
        {
            Rank.color =
            Score.color =
            Wave.color =
            Name.color = ClanRankListItem.Mine;
        }

        yield break;
    }
}
