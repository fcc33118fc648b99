/*
 * Renders one rank's name, level and experience bar. The display depends on whether `RankUtil`
 * reports the rank as open (the player's current one), finished, or not yet reached.
 */
using UnityEngine;
using com.syvanex.data;
using com.syvanex.user;

public class RankLevelInfo : MonoBehaviour
{
    public UILabel levelName;
    public UILabel levelRank;
    public UILabel expCurrent;
    public UILabel expDest;
    public UISlider expBar;

    public void Render(Rank rank)
    {
        levelName.text = rank.rankName;
        levelRank.text = string.Format("LV.{0}", rank.id);
        // A rank that is not open shows a fixed state: full for a finished rank and empty
        // otherwise, with the rank's experience as the target either way.
        if (!RankUtil.isOpen(rank.id))
        {
            if (RankUtil.isFinish(rank.id))
            {
                expCurrent.text = rank.exp.ToString();
                expDest.text = rank.exp.ToString();
                expBar.sliderValue = 1.0f;
            }
            else
            {
                expCurrent.text = "0";
                expDest.text = rank.exp.ToString();
                expBar.sliderValue = 0;
            }
        }
        else
        {
            int exp = UserManager.GetExp();
            expCurrent.text = exp.ToString();
            expDest.text = rank.exp.ToString();
            // The player's current experience is shown against the rank's requirement, e.g. 300 of
            // 1200 gives 0.25; a requirement of 0 shows a full bar instead of dividing by zero.
            expBar.sliderValue = rank.exp == 0 ? 1 : exp / (float)rank.exp;
        }
    }

    public void Render(int id)
    {
        Rank rank = CsRankMgr.instance.getRank(id);
        Render(rank);
    }
}
