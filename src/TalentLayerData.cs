/*
 * One talent list row: its unlock level and up to three talent ids, with -1 filling empty slots
 * and extra ids dropped.
 */
using System.Collections.Generic;
using com.syvanex.data;

public class TalentLayerData
{
    public int unlocklevel;

    public readonly int[] talentids = new int[3];

    public void Init(int level, List<int> list)
    {
        this.unlocklevel = level;
        this.talentids[0] = (list.Count > 0) ? list[0] : -1;
        this.talentids[1] = (list.Count > 1) ? list[1] : -1;
        this.talentids[2] = (list.Count > 2) ? list[2] : -1;
    }

}
