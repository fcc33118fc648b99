/*
 * Shows a rank's name and its experience as a fraction, measured against the experience of the
 * first rank in the next group, or against the last rank of its own group when there is no next
 * group.
 */
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.data;

public class RankLevelDisplay : MonoBehaviour
{
    public UILabel levelName;
    public UILabel exp;
    public UISlider expBar;

    public int rankId
    {
        set
        {
            Rank rank = CsRankMgr.instance.getRank(value);
            levelName.text = rank.rankName;
            Rank nextgroupRank = CsRankMgr.instance.getLevelRank(rank.group+1);
            if (nextgroupRank != null)
            {
                // For example, rank experience 500 against 2000 shows "500/2000" and sets the
                // slider to 0.25; multiplying by 1.0f forces float division.
                exp.text = string.Format("{0}/{1}", rank.exp, nextgroupRank.exp);
                expBar.sliderValue = rank.exp / (nextgroupRank.exp * 1.0f);
                return;
            }
            
            LinkedList<Rank> group = CsRankMgr.instance.GetGroupRank(rank.group);
            if (group == null)
            {
                // With no group data, the name is updated but the experience text and slider keep
                // their old values.
                return;
            }
    
            Rank endRank = group.Last.Value;
            exp.text = string.Format("{0}/{1}", rank.exp, endRank.exp);
            expBar.sliderValue = rank.exp / (endRank.exp * 1.0f);
        }
    }
}
