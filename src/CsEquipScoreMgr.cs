/*
 * Turns a set of equipped item ids into an overall score plus fire, defense and movement ratios,
 * using star score rows keyed by star level.
 */
using System.Collections.Generic;
using com.syvanex.data;

public class CsEquipScoreMgr
{
    /// <summary>
    /// Divisor that maps summed bar values to ratios, so 10000 equals 1.0.
    /// </summary>
    public const float SCORE_MAX_RANGE = 10000.0f;

    private static CsEquipScoreMgr mInstance;
    public Dictionary<int, StarScore> scores = new Dictionary<int, StarScore>();
    private CsEquipScoreMgr()
    {
        StarScoreMgr mgr = Config.getCfgData<StarScoreMgr>();
        foreach (var score in mgr.StarScore)
        {
            scores[score.star] = score;
        }
    }

    public static CsEquipScoreMgr instance
    {
        get
        {
            return mInstance ?? (mInstance = new CsEquipScoreMgr());
        }
    }

    /// <summary>
    /// The overall score is 5, plus each configured item's itemScore times a slot weight (3 for
    /// slot 11, 2 for slot 12, else 1), plus the highest starScore seen. For example, a slot-11
    /// item with itemScore 4 and starScore 7, plus an item in another slot with itemScore 2 and
    /// starScore 5, gives 5+12+2+7 = 26. Ids that GameData cannot resolve are skipped, and items
    /// whose star has no row still add their bars.
    /// </summary>
    public void getEquipScore(IEnumerable<int> itemIds, ref EquipManager.EquipScore score)
    {
        int starScore = 0;
        int equipmentScore = 5;
        int firePower = 0;
        int defense = 0;
        int mobility = 0;
        foreach (var itemId in itemIds)
        {
            var item = GameData.instance.getItem(itemId);
            if (item == null)
            {
                continue;
            }
            StarScore scoreCfg;
            if (scores.TryGetValue(item.star, out scoreCfg))
            {
                int point = 1;
                if (item.equipPos == 11)
                {
                    point = 3;
                }
                else if (item.equipPos == 12)
                {
                    point = 2;
                }
                equipmentScore += scoreCfg.itemScore * point;
                if (starScore < scoreCfg.starScore)
                    starScore = scoreCfg.starScore;
            }
            defense += item.defenseBar;
            firePower += item.firePowerBar;
            mobility += item.mobilityBar;
        }
        score.score = equipmentScore + starScore;
        score.def = defense / SCORE_MAX_RANGE;
        score.fire = firePower / SCORE_MAX_RANGE;
        // Movement is inverted, so a mobility sum of 2500 gives (10000-2500)/10000 = 0.75.
        score.move = (SCORE_MAX_RANGE - mobility) / SCORE_MAX_RANGE;
    }
}
