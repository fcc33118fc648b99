/*
 * Draws one leaderboard row with a rank icon, name, score text and a grade icon for the current
 * level, or hides the row when data is null.
 */
using com.syvanex.data;
using UnityEngine;

public class PVERankItemData
{
    public string name;
    public int score;    
}

public class PVERankItem : MonoBehaviour
{
    public UISprite Rank;
    public UILabel Name;
    public UILabel Score;

    public UISprite Grade;

    public void Render(PVERankItemData data, int rank = 1)
    {
        if (data != null)
        {
            this.gameObject.SetActive(true);
            this.Rank.spriteName = GetRank(rank);
            this.Name.text = data.name;
            this.Score.text = TextPool.Get(677, new object[]
			{
				Formatter.ToThousand(data.score, 10000)
			});
            

            // The grade is looked up with CurrentRoom.PVE_LevelId as it stands at render time.
            this.Grade.spriteName = GameData.instance.GetPVEGradeIcon(CurrentRoom.PVE_LevelId, data.score);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Ranks 1 to 3 use named sprites, and every other rank maps to Icon_ plus its number, e.g.
    /// rank 7 gives Icon_7.
    /// </summary>
    public static string GetRank(int rank)
    {
        switch (rank)
        {
            case 1:
                return "Icon_Champion";
            case 2:
                return "Icon_Second_Place";
            case 3:
                return "Icon_Third_Place";
            case 4:
                return "Icon_4";
            default:
                return string.Format("Icon_{0}", rank);
        }
    }
}
